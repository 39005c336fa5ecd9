/*
 * Holds a mutable tree describing an exception: message text, a stack trace string and child
 * builders, which Build turns into nested SecureException objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBROVIK.Utility.Common.Security.Exceptions
{
    /// <summary>
    /// Provides functional to create a new <see cref="Exception"/>.
    /// </summary>
    public class SecureExceptionBuilder
    {
        public SecureExceptionBuilder()
        {
            this.innerBuilders = new List<SecureExceptionBuilder>();
            this.Message = new StringBuilder();
            this.StackTrace = string.Empty;
        }

        public StringBuilder Message { get; set; }

        public string StackTrace { get; set; }

        /// <summary>
        /// The child is returned so the caller fills it in place; children keep the order they were
        /// added.
        /// </summary>
        public SecureExceptionBuilder AddInnerException()
        {
            var innerException = new SecureExceptionBuilder();
            this.innerBuilders.Add(innerException);
            return innerException;
        }

        public Exception Build()
        {
            // Children are built first, recursively; a builder with none yields an empty inner
            // list.
            var innerExceptions = this.innerBuilders.Select(e => e.Build()).ToList();
            return new SecureException(this.Message.ToString(), this.StackTrace, innerExceptions);
        }


        private readonly List<SecureExceptionBuilder> innerBuilders;
    }
}
