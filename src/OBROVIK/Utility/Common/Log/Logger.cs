/*
 * Holds one process-wide logger factory and creates typed loggers from it; its static constructor
 * hands the same factory to the Ioc logger.
 */
using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.Common.Log
{
    public class Logger
    {
        public static ILoggerFactory LoggerFactory { get; } = new LoggerFactory();

        public static ILogger<T> Create<T>()
        {
            return LoggerFactory.CreateLogger<T>();
        }

        static Logger()
        {
            OBROVIK.Utility.Ioc.Log.Logger.LoggerFactory = LoggerFactory;
        }
    }
}
