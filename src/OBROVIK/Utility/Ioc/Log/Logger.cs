/*
 * Holds a shared logger factory that creates typed loggers, so LoggerFactory must be assigned
 * before Create is called.
 */
using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.Ioc.Log {
public class Logger {
    private static ILoggerFactory _loggerFactory;

    public static ILoggerFactory LoggerFactory {
        get => _loggerFactory;
        set => _loggerFactory = value;
    }

    public static ILogger<T> Create<T>() {
        return LoggerFactory.CreateLogger<T>();
    }
}
}
