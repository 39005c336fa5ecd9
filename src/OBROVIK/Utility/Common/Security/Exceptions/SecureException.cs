using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.Common.Security.Exceptions
{
    /// <inheritdoc />
    /// <summary>
    /// Exception with much information, but without any sensitive data.
    /// </summary>
    [Serializable]
    public class SecureException : AggregateException
    {
        private readonly string stackTrace;
        /// <summary>
        /// The separator is a line of 50 dashes that sits between the outer stack and the inner
        /// exceptions, and between each pair of inner exceptions.
        /// </summary>
        private static readonly string stackTraceSeparator = new ('-', 50);

        /// <summary>
        /// Without inner exceptions InnerExceptions is empty, so ToString ends with the separator
        /// followed by an empty line.
        /// </summary>
        public SecureException(string message, string stackTrace) : base(message)
        {
            this.stackTrace = stackTrace;
        }

        public SecureException(string message, string stackTrace, List<Exception> innerExceptions) 
            : base(message, innerExceptions)
        {
            this.stackTrace = stackTrace;
        }

        /// <inheritdoc/>
        /// <summary>
        /// Gets a string representation of the immediate frames on the call stack.
        /// Don't calculate stack trace, work as saved, what give as argument.
        /// </summary>
        /// <returns>A string that describes the immediate frames of the call stack.</returns>
        public override string StackTrace => stackTrace;

        /// <inheritdoc/>
        /// <summary>
        /// Creates and returns a string representation of the current exception.
        /// </summary>
        /// <returns>A string representation of the current exception.</returns>
        public override string ToString()
        {
            // Each inner exception is written with its own ToString, so nested SecureExceptions
            // are written out recursively.
            var innerExceptionsString = string.Join<Exception>(stackTraceSeparator, InnerExceptions);
            // The saved stack text is used as given; the real throw site is never shown.
            return string.Join(Environment.NewLine, Message, StackTrace, stackTraceSeparator, innerExceptionsString);
        }
    }
}
