/*
 * Formats interpolated log messages through a shared format provider and swaps logged exceptions
 * for copies rebuilt by an exception visitor, then hands both to the standard ILogger methods.
 * Initialize must run first: it sets the two static fields every call reads, and without a
 * provider any enabled log call throws. Each level has the same overload set: a single message
 * with template args, several messages joined line by line, and, for Warning and Error, the same
 * with an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Common.Security.Exceptions;

namespace OBROVIK.Utility.Common.Security.Logger
{
    /// <summary>
    /// Extensions for logging for supporting secure mode,
    /// that remove sensitive data from logging.
    /// </summary>
    public static class SecureLoggerExtension
    {
        /// <summary>
        /// Shared by every call and null until Initialize sets it.
        /// </summary>
        private static IFormatProvider formatProvider;
        /// <summary>
        /// May stay null; exceptions are then logged unchanged.
        /// </summary>
        private static IExceptionVisitor<SecureExceptionBuilder> exceptionVisitor;

        /// <summary>
        /// Initialize extension for supporting secure logging 
        /// and removes sensitive data from log messages.
        /// </summary>
        /// <param name="formatProvider">Provide format string.</param>
        /// <param name="exceptionVisitor">Visitor to removed sensitive data from exceptions.</param>
        public static void Initialize(
            IFormatProvider formatProvider,
            IExceptionVisitor<SecureExceptionBuilder> exceptionVisitor)
        {
            // A later call replaces both values for all loggers.
            SecureLoggerExtension.formatProvider = formatProvider;
            SecureLoggerExtension.exceptionVisitor = exceptionVisitor;
        }

        /// <summary>
        /// Returns the provider-formatted text without logging it; throws when Initialize has not
        /// set a provider.
        /// </summary>
        public static string FormatAsSecureString(this FormattableString formattable)
        {
            return CreateMessage(formattable);
        }

        /// <summary>
        /// The message is already formatted through the secure provider, and any "{...}" left in
        /// the text is escaped so that it is not filled from the extra args.
        /// </summary>
        public static void SecureLogInformation(this ILogger logger, FormattableString formattable, object[] args)
        {
            // The level is checked before formatting, so a disabled level costs no formatting or
            // exception rebuilding and never reaches the missing-provider check.
            if (logger.IsEnabled(LogLevel.Information))
            {
                // Braces are doubled so the logger's template parser keeps them as text: a
                // formatted "Id {name}" becomes "Id {{name}}" and prints as "Id {name}" instead of
                // being read as a named placeholder filled from args.
                logger.LogInformation(CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        /// <summary>
        /// The array binds to the IEnumerable form of CreateMessage, so the messages are joined by
        /// new lines; no args are passed and no braces are escaped.
        /// </summary>
        public static void SecureLogInformation(this ILogger logger, params FormattableString[] formattable)
        {
            if (logger.IsEnabled(LogLevel.Information))
            {
                logger.LogInformation(CreateMessage(formattable));
            }
        }

        /// <summary>
        /// Same as the single-message form, but several messages are joined by new lines before
        /// escaping.
        /// </summary>
        public static void SecureLogInformation(this ILogger logger, IEnumerable<FormattableString> formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Information))
            {
                logger.LogInformation(CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }


        /// <summary>
        /// Debug counterparts of the Information overloads, with identical formatting and escaping.
        /// </summary>
        public static void SecureLogDebug(this ILogger logger, FormattableString formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Debug))
            {
                logger.LogDebug(CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        public static void SecureLogDebug(this ILogger logger, params FormattableString[] formattable)
        {
            if (logger.IsEnabled(LogLevel.Debug))
            {
                logger.LogDebug(CreateMessage(formattable));
            }
        }

        public static void SecureLogDebug(this ILogger logger, IEnumerable<FormattableString> formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Debug))
            {
                logger.LogDebug(CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }


        /// <summary>
        /// Warning counterparts of the Information overloads.
        /// </summary>
        public static void SecureLogWarning(this ILogger logger, FormattableString formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Warning))
            {
                logger.LogWarning(CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        public static void SecureLogWarning(this ILogger logger, params FormattableString[] formattable)
        {
            if (logger.IsEnabled(LogLevel.Warning))
            {
                logger.LogWarning(CreateMessage(formattable));
            }
        }

        public static void SecureLogWarning(this ILogger logger, IEnumerable<FormattableString> formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Warning))
            {
                logger.LogWarning(CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        /// <summary>
        /// The logger receives the result of CleanSecureData rather than the original exception
        /// whenever a visitor is set.
        /// </summary>
        public static void SecureLogWarning(this ILogger logger, Exception exception, FormattableString formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Warning))
            {
                logger.LogWarning(CleanSecureData(exception), CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        public static void SecureLogWarning(this ILogger logger, Exception exception, params FormattableString[] formattable)
        {
            if (logger.IsEnabled(LogLevel.Warning))
            {
                logger.LogWarning(CleanSecureData(exception), CreateMessage(formattable));
            }
        }

        public static void SecureLogWarning(this ILogger logger, 
            Exception exception, IEnumerable<FormattableString> formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Warning))
            {
                logger.LogWarning(CleanSecureData(exception), CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        /// <summary>
        /// Error counterparts, laid out the same way as the Warning overloads.
        /// </summary>
        public static void SecureLogError(this ILogger logger, FormattableString formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Error))
            {
                logger.LogError(CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        public static void SecureLogError(this ILogger logger, params FormattableString[] formattable)
        {
            if (logger.IsEnabled(LogLevel.Error))
            {
                logger.LogError(CreateMessage(formattable));
            }
        }

        public static void SecureLogError(this ILogger logger, IEnumerable<FormattableString> formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Error))
            {
                logger.LogError(CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        public static void SecureLogError(this ILogger logger, Exception exception, FormattableString formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Error))
            {
                logger.LogError(CleanSecureData(exception), CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        public static void SecureLogError(this ILogger logger, Exception exception, params FormattableString[] formattable)
        {
            if (logger.IsEnabled(LogLevel.Error))
            {
                logger.LogError(CleanSecureData(exception), CreateMessage(formattable));
            }
        }

        public static void SecureLogError(this ILogger logger,
            Exception exception, IEnumerable<FormattableString> formattable, object[] args)
        {
            if (logger.IsEnabled(LogLevel.Error))
            {
                logger.LogError(CleanSecureData(exception), CreateMessage(formattable).Replace("{", "{{").Replace("}", "}}"), args);
            }
        }

        /// <summary>
        /// Clean sensitive data from exceptions.
        /// </summary>
        /// <param name="exception">Exception object that should clean.</param>
        /// <returns>Exception without sensitive data</returns>
        public static Exception CleanSecureData(Exception exception)
        {
            // With no visitor or no exception there is nothing to rebuild, so the argument is
            // returned as is, null included.
            if (exceptionVisitor == default(IExceptionVisitor<SecureExceptionBuilder>) || exception == default(Exception))
            {
                return exception;
            }

            SecureExceptionBuilder builder = new ();
            // The visitor receives the empty builder as its context; Build then turns whatever it
            // recorded into a SecureException tree.
            exception.Accept(exceptionVisitor, builder);
            return builder.Build();
        }

        private static string CreateMessage(FormattableString formattable)
        {
            if (formatProvider == default(IFormatProvider))
            {
                // Thrown from every formatting path, so a missing Initialize call shows up on the
                // first enabled log.
                throw new NullReferenceException(nameof(formatProvider));
            }

            // Each interpolation hole is formatted through the provider; with the
            // SecureFormatProvider, a hole such as {key:hashed} hands the text after the colon to
            // its custom formatter, which splits it on '-' and looks up handlers and converters.
            return formattable.ToString(formatProvider);
        }

        private static string CreateMessage(IEnumerable<FormattableString> formattables)
        {
            if (formatProvider == default(IFormatProvider))
            {
                throw new NullReferenceException(nameof(formatProvider));
            }

            // An empty sequence produces an empty message.
            return string.Join(Environment.NewLine, 
                formattables.Select(f => f.ToString(formatProvider)));
        }
    }
}
