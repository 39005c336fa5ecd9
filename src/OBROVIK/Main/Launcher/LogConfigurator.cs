using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Debug;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Exceptions.Visitors;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.Common.Security.Logger.Converters;
using OBROVIK.Utility.Common.Security.Logger.Handlers;
using System.Collections.Generic;
using System.Globalization;
using Serilog;
using Serilog.Events;
using Serilog.Filters;
using Serilog.Sinks.RollingFileAlternate;
using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace OBROVIK.Main.Launcher
{
    /// <summary>
    /// Configures Serilog with four rolling-file sinks under "log": server, deviceCommunication,
    /// errors and obrovik, each filtered by source context and level.
    /// </summary>
    public class LogConfigurator
    {
        private const string outputTemplate = "{Timestamp:MMM dd HH:mm:ss,fff}| {Level}| {ThreadId}| {ClassName}| {Message}{NewLine}{Exception}";

        /// <summary>
        /// Serilog must be configured before being added to the factory, because AddSerilog uses
        /// the global Log.Logger as it stands at that moment.
        /// </summary>
        public static void Configure()
        {
            ConfigureSerilog();
            Logger.LoggerFactory.AddProvider(new DebugLoggerProvider());
            Logger.LoggerFactory.AddSerilog();

            // The formats of the secure log calls (SecureLog*): values hashed, protected or hidden, or written as JSON.
            SecureLoggerExtension.Initialize(
                new SecureFormatProvider(CultureInfo.InvariantCulture,
                    new Dictionary<string, ISecureValueConverter> { { SecureLoggerConverterList.json, new JsonValueConverter() } },
                    new Dictionary<string, ISecureFormatHandler>
                    {
                        { SecureLoggerHandlerList.hash, new HashFormatHandler() },
                        { SecureLoggerHandlerList.secure, new ProtectFormatHandler() },
                        { SecureLoggerHandlerList.protect, new ProtectFormatHandler() },
                        { SecureLoggerHandlerList.hidden, new HiddenFormatHandler("HIDDEN") }
                    }),
                new SecureExceptionVisitor());
        }

        static IConfigurationRoot Configuration { get; set; }

        /// <summary>
        /// Number of files kept per log directory; ConfigureSerilog can overwrite it from
        /// "Logging:LogMaxCount" before the watcher first uses it.
        /// </summary>
        private static int logMaxCount = 10;

        private static void ConfigureSerilog()
        {
            var rootPath = Directory.GetCurrentDirectory();

            var builder = new ConfigurationBuilder()
                .SetBasePath(rootPath)
                .AddJsonFile(Path.Combine(rootPath, "conf", "appsettings.json"), optional: true, reloadOnChange: true)
                .AddJsonFile($"appsettings.production.json", optional: true)
                .AddEnvironmentVariables();
            Configuration = builder.Build();

            // Default file size limit of 102400 bytes; it is overwritten only when the key is present
            // and Convert.ToInt64 succeeds.
            long? maxLogSize = 102400;
            try
            {
                var fromConfig = Configuration["Logging:LogMaxSize"];
                if (fromConfig != null)
                    maxLogSize = Convert.ToInt64(fromConfig);
            }
            catch
            {
            }

            var defaultLogLevel = LogEventLevel.Warning;
            // Both settings share one try, so an unparsable LogMaxCount also keeps the level at
            // Warning, and a missing LogMaxCount keeps the count at its default.
            try
            {
                var fromConfig = Configuration["Logging:LogLevel:Default"];
                if (Configuration["Logging:LogMaxCount"] != null)
                    logMaxCount = Convert.ToInt32(Configuration["Logging:LogMaxCount"]);
                defaultLogLevel = (LogEventLevel)Enum.Parse(typeof(LogEventLevel), fromConfig);
            }
            catch
            {
            }

            // Runs before the logger is built, so read-only and locked files are dealt with before
            // the sinks open them; it creates the "log" directory if it is missing.
            InitiateWatcher();

            try
            {
                // The global minimum is Debug so that each sub-logger can apply its own level:
                // Information for server, the configured default for device and obrovik, and
                // Error for the error file.
                Log.Logger = new LoggerConfiguration()
                  .MinimumLevel.Debug()
                  .Enrich.WithThreadId()
                  .Enrich.With(new ClassNameEnricher())
                  .WriteTo.Logger(lc => lc.Filter.ByIncludingOnly(Matching.WithProperty<string>("SourceContext", p => p.Contains("Microsoft.AspNetCore.Mvc.Internal.ControllerActionInvoker"))).Filter.ByExcluding(evt=> {
                                  // Controller invocation messages mentioning "passw" or "secur"
                                  // in any letter case are kept out of the server log.
                                  var message = evt.RenderMessage().ToLower();
                                  return message.Contains("passw") || message.Contains("secur");
                        }).WriteTo.RollingFileAlternate(Path.Combine(rootPath, "log", "server"), LogEventLevel.Verbose, outputTemplate, null, maxLogSize), LogEventLevel.Information)
                  // for comunicate with device. Use this method for extract text to file
                  .WriteTo.Logger(lc => lc.Filter.ByIncludingOnly(Matching.WithProperty<string>("SourceContext", p => p.Contains("OBROVIK.AccessDevice"))).Filter.ByExcluding(o=>o.Level==LogEventLevel.Error).WriteTo.RollingFileAlternate(Path.Combine(rootPath, "log", "deviceCommunication"), LogEventLevel.Verbose, outputTemplate, null, maxLogSize), defaultLogLevel)
                  .WriteTo.Logger(lc => lc.WriteTo.RollingFileAlternate(Path.Combine(rootPath, "log", "errors"), LogEventLevel.Verbose, outputTemplate, null, maxLogSize), LogEventLevel.Error)
                  .WriteTo.Logger(lc => lc.Filter.ByExcluding(Matching.WithProperty<string>("SourceContext", p => p.Contains("Microsoft.AspNetCore."))).Filter.ByExcluding(Matching.WithProperty<string>("SourceContext", p=>p.Contains("OBROVIK.AccessDevice"))).WriteTo.RollingFileAlternate(Path.Combine(rootPath, "log", "obrovik"), LogEventLevel.Verbose, outputTemplate, null, maxLogSize), defaultLogLevel)
                  .CreateLogger();
            }
            catch (System.Exception exception)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine($"Logger.ExceptionHandler: Message: {exception.Message}");
                Console.WriteLine($"Logger.ExceptionHandler.ExceptionHandled: StackTrace: {exception.StackTrace}");
                Console.WriteLine($"Logger.ExceptionHandler.ExceptionHandled: Inner Exception: {exception.InnerException}");
                Console.WriteLine($"Logger.ExceptionHandler.ExceptionHandled: Source : {exception.Source}");
                Console.ForegroundColor = ConsoleColor.Gray;
            }
        }

        private static void InitiateWatcher()
        {
            // Paths are relative to the current directory, the same root the sinks use.
            Directory.CreateDirectory("log");
            var filesAll = Directory.GetFiles("log", "*.log", SearchOption.AllDirectories);
            var filesReadOnly = filesAll.Where(file => new FileInfo(file).IsReadOnly).ToList();
            foreach (var file in filesReadOnly)
            {
                File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
            }                       

            // A file counts as locked when it cannot be opened exclusively for read and write,
            // which includes a file deleted since the listing.
            var lockedFiles = filesAll.Where(file => IsFileLocked(new FileInfo(file))).ToList();

            foreach (var file in lockedFiles)
            {
                try
                {
                    GrantAccess(file);
                }
                catch (Exception)
                {
                }
            }
         
            // Only file and directory name changes are watched, so pruning happens whenever a sink
            // creates a new rolled file.
            var watcher = new FileSystemWatcher();
            watcher.Path = Path.Combine("log");
            watcher.IncludeSubdirectories = true;
            watcher.Filter = "*.log";
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
            watcher.Created += ObrovikLogFileCreated;
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Keeps the logMaxCount most recently accessed files in the directory of the new file and
        /// deletes the rest; files that fail to delete are left in place. With a count of 10 and 13
        /// files, the 3 oldest are removed.
        /// </summary>
        private static void ObrovikLogFileCreated(object sender, FileSystemEventArgs e)
        {
            var dirName = Path.GetDirectoryName(e.FullPath);
            var directory = new DirectoryInfo(dirName);
            var files = directory.GetFiles();

            // When the count is zero or below, every file in the directory is deleted.
            if (files.Length <= logMaxCount)
                return;

            files = files.OrderByDescending(f => f.LastAccessTime).ToArray();
            for (int i = logMaxCount; i < files.Length; i++)
            {
                try
                {
                    File.Delete(files[i].FullName);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Adds an allow rule for the current Windows user with full control to the file's access list.
        /// </summary>
        private static void GrantAccess(string filePath)
        {
            FileInfo fInfo = new FileInfo(filePath);
            FileSecurity fSecurity = fInfo.GetAccessControl();
            var loggedInUser = WindowsIdentity.GetCurrent().User;

            fSecurity.AddAccessRule(
                new FileSystemAccessRule(loggedInUser,
                                         FileSystemRights.FullControl,
                                         InheritanceFlags.ObjectInherit |
                                         InheritanceFlags.ContainerInherit,
                                         PropagationFlags.NoPropagateInherit,
                                         AccessControlType.Allow));

            fInfo.SetAccessControl(fSecurity);
        }

        /// <summary>
        /// Returns true on any IOException or UnauthorizedAccessException from an exclusive open;
        /// other exceptions are not caught.
        /// </summary>
        static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // FileShare.None makes the open fail if any other handle is open on the file.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return true;
            }
            finally
            {
                stream?.Dispose();
            }

            //file is not locked
            return false;
        }
    }
}
