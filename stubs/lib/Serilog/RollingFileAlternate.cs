// Stand-in for Serilog.Sinks.RollingFileAlternate (not served): the RollingFileAlternate sink, handed on to Serilog.Sinks.File.
using System;
using System.IO;
using Serilog.Configuration;
using Serilog.Events;

namespace Serilog.Sinks.RollingFileAlternate
{
    public static class RollingFileAlternateLoggerConfigurationExtensions
    {
        /// <summary>
        /// Writes *.log files into logDirectory, a new file each day and each time fileSizeLimitBytes
        /// is reached. Old files are not deleted here.
        /// </summary>
        public static LoggerConfiguration RollingFileAlternate(
            this LoggerSinkConfiguration configuration,
            string logDirectory,
            LogEventLevel minimumLevel,
            string outputTemplate,
            IFormatProvider formatProvider,
            long? fileSizeLimitBytes)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            if (logDirectory == null)
            {
                throw new ArgumentNullException(nameof(logDirectory));
            }

            return configuration.File(
                Path.Combine(logDirectory, ".log"),
                restrictedToMinimumLevel: minimumLevel,
                outputTemplate: outputTemplate,
                formatProvider: formatProvider,
                fileSizeLimitBytes: fileSizeLimitBytes,
                rollingInterval: RollingInterval.Day,
                rollOnFileSizeLimit: true,
                retainedFileCountLimit: null);
        }
    }
}
