/*
 * Extension methods that send each message to an ILogger, prefixed with the method name, and also
 * to the console without that prefix.
 */
using Microsoft.Extensions.Logging;
using System;

namespace OBROVIK.Utility.Common.Log
{
    public static class LoggerExtensions
    {
        public static void ConsoleLogDebug<T>(this ILogger<T> logger, string methodName, string message)
        {
            // For example, methodName "Init" and message "ready" log "Init(): ready" but print
            // only "ready".
            logger.LogDebug($"{methodName}(): {message}");
            Console.WriteLine(message);
        }

        public static void ConsoleLogInformation<T>(this ILogger<T> logger, string methodName, string message)
        {
            logger.LogInformation($"{methodName}(): {message}");
            Console.WriteLine(message);
        }

        public static void ConsoleLogError<T>(this ILogger<T> logger, string methodName, string message)
        {
            logger.LogError($"{methodName}(): {message}");
            // Saves the current color so it can be restored after the red line.
            var color = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(message);
            Console.ForegroundColor = color;
        }

        public static void ConsoleLogError<T>(this ILogger<T> logger, string methodName, string message, Exception ex)
        {
            // The exception goes to the logger as its own argument, while the console line appends
            // ex.ToString() to the message.
            logger.LogError(ex, $"{methodName}(): {message}");
            var color = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine($"{message} {ex.ToString()}");
            Console.ForegroundColor = color;
        }
    }
}
