/*
 * Entry point for every process of the host; the same program runs either as the master or as one
 * of the processes it starts. It sets up logging and reads the profile, decides its role from the
 * arguments, and creates the service activators listed for its process. The master also makes sure
 * the internal database exists. It then builds and starts a Kestrel host, registers the container,
 * activates the services and starts the request workers. The master launches the other processes,
 * after which shutdown runs in reverse order and, if a restart was requested, starts the program
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AuditLog;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.DataAccess.DbController.Manager;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.Main.Bootstrapper.Types;
using OBROVIK.Main.ProcessController;
using OBROVIK.Utility.AuditLogCore;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Worker.Base.RequestProcessing;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Manager;
using OBROVIK.Worker.Manager.Abstract;

namespace OBROVIK.Main.Launcher
{
    /// <summary>
    /// Without arguments the master: it hosts proc_main, which holds the service registry, and starts the other
    /// processes of the profile. With "processId registryUrl" it is one of those processes.
    /// </summary>
    public class Program
    {
        private const string MainProcessId = "proc_main";

        /// <summary>
        /// The internal database: Firebird on this machine, with the manager's defaults for address and account.
        /// </summary>
        private static readonly DatabaseSettings DatabaseSettings = new DatabaseSettings { DatabaseType = DatabaseType.INTERNAL };

        public static void Main(string[] args)
        {
            // The log folder is created before logging is configured.
            Directory.CreateDirectory("log");
            LogConfigurator.Configure();
            // The schedulers and services block pool threads while they start (sync over async): give the pool room from the start.
            ThreadPool.SetMinThreads(64, 64);

            var configuration = new Configuration();
            var isMaster = args.Length < 2;
            var processId = isMaster ? MainProcessId : args[0];
            // The host listens only on the loopback address, on the port the profile assigns to
            // this process id.
            var selfHostUrl = $"http://127.0.0.1:{configuration.GetPort(processId)}";
            // The master hosts the registry, so its registry address is its own URL.
            var registryUrl = isMaster ? selfHostUrl : args[1];
            var hostRestarter = new HostRestarter();
            var activators = CreateActivators(configuration.GetProcess(processId));
            var requestContainer = new RequestContainer(new RequestPrioritySelector());
            // Always the Firebird manager on the internal settings, not chosen through
            // DatabaseManagerFactory. Only the master creates a missing database; the other
            // processes take it as already present.
            var databaseManager = new FirebirdDatabaseManager(DatabaseSettings);
            if (isMaster && !databaseManager.CheckDatabaseExist())
            {
                databaseManager.CreateDatabase();
            }

            using (var host = BuildHost(configuration.Profile, configuration.GetProcess(processId), selfHostUrl, registryUrl, hostRestarter, requestContainer, activators, databaseManager.GetConnectionString()))
            {
                host.Start();

                // The container wrapper can only be made after Start, once host.Services is
                // available, and it is installed globally before anything resolves from it.
                var container = InversionOfControl.Instance(host.Services);
                IoC.CreateIoC(container);
                if (isMaster)
                {
                    // The database's system row (instance, installation date, EULA state) is written once, on the first
                    // start, before the services activate: the EULA choice the system configuration applies goes to it.
                    container.Get<ISystemDataAccess>()?.InitSystemInformation(new SystemInformation
                    {
                        InstanceId = Guid.NewGuid().ToString(),
                        GATrackingId = configuration.Profile.gaTrackingId,
                        InstallationDate = DateTime.UtcNow,
                        FeatureSet = Enum.Parse<FeatureSet>(configuration.Profile.startupConfiguration.featureSet, true),
                        Branding = Enum.Parse<Brand>(configuration.Profile.startupConfiguration.branding, true),
                        DatabaseType = DatabaseSettings.DatabaseType,
                        StartTime = DateTime.UtcNow,
                    });
                }
                // Activation runs only after the container is installed and, on the master, after
                // the system row is written.
                foreach (var activator in activators)
                {
                    activator.Activate(container);
                }

                // The worker engine shares the request container that was registered in the host,
                // and the profile's workersLimit caps it.
                var workerManager = ServiceRequestWorkerManager.Create(new ServiceRequestWorkerFactory(requestContainer), requestContainer, configuration.Profile.workersLimit);
                workerManager.StartWorkerEngine(Utility.Common.Log.Logger.Create<IWorkerManager>());

                if (isMaster)
                {
                    // The other processes start only after the master's own services are active,
                    // so the registry at registryUrl can answer when they register.
                    StartProcesses(configuration.Profile, container, registryUrl);
                }

                // Blocks until the host stops. Teardown then runs in this order: workers, then
                // activators, then the clustered scheduler.
                host.WaitForShutdown();
                workerManager.StopWorkerEngine();

                foreach (var activator in activators)
                {
                    activator.Shutdown();
                }

                // The Quartz scheduler threads are foreground threads: the process ends only once they stop.
                container.Get<IClusteredScheduler>()?.Shutdown();
            }

            // The new process starts after the host has been disposed. It receives no process id
            // or registry URL, so whichever process asked for the restart, the new copy starts as
            // the master.
            if (hostRestarter.RestartRequested)
            {
                var command = GetProgramCommand();
                Process.Start(new ProcessStartInfo(command.FileName, command.Arguments ?? string.Empty)
                {
                    WorkingDirectory = Directory.GetCurrentDirectory(),
                    UseShellExecute = false,
                });
            }
        }

        /// <summary>
        /// The activators that the process's profile entry names by class; a class that is not in this build is skipped.
        /// </summary>
        private static List<ServiceActivator> CreateActivators(HostProcess process)
        {
            var activators = new List<ServiceActivator>();
            foreach (var service in process.services ?? Enumerable.Empty<Bootstrapper.Types.Service>())
            {
                // Only the launcher's own assembly is searched, so the profile must give the full
                // type name of a class in that assembly.
                var type = typeof(Program).Assembly.GetType(service.@class);
                // A missing class or one that does not derive from ServiceActivator is reported on
                // the console and skipped, so startup continues without that service.
                if (type == null || !typeof(ServiceActivator).IsAssignableFrom(type))
                {
                    Console.WriteLine($"{process.id}: the service {service.@class} is not in this build.");
                    continue;
                }

                // The activator needs a public parameterless constructor; otherwise CreateInstance
                // throws and startup stops.
                activators.Add((ServiceActivator)Activator.CreateInstance(type));
            }

            return activators;
        }

        private static IWebHost BuildHost(ProfileMain profile, HostProcess process, string selfHostUrl, string registryUrl, IHostRestarter hostRestarter, IRequestContainer requestContainer, IEnumerable<ServiceActivator> activators, string connectionString)
        {
            // Parsing ignores case but throws for a feature set or brand name that is not an enum
            // member, which stops startup.
            var featureSet = Enum.Parse<FeatureSet>(profile.startupConfiguration.featureSet, true);
            var branding = Enum.Parse<Brand>(profile.startupConfiguration.branding, true);
            // A profile without a capabilities section gives the feature manager an empty
            // capability set.
            var featureManager = new FeatureManager(profile.startupConfiguration.branding, featureSet, branding, profile.capabilityConfiguration?.ToSysCapabilities() ?? Enumerable.Empty<SysCapability>());
            // Taken once, when the host is built, and exposed as ObrovikStartTime.
            var startTime = DateTime.UtcNow;

            return new WebHostBuilder()
                .UseKestrel()
                .UseContentRoot(Directory.GetCurrentDirectory())
                .UseUrls(selfHostUrl)
                .ConfigureServices(services =>
                {
                    // Replaces controller discovery, so only the controllers that
                    // CreatePartManager admits are served.
                    services.AddSingleton(CreatePartManager(activators));
                    services.AddSingleton<IFeatureStateProvider>(featureManager);
                    services.AddSingleton<IFeatureActivator>(featureManager);
                    services.AddSingleton(hostRestarter);
                    services.AddSingleton<IRegistryClient>(new RegistryClient(registryUrl));
                    services.AddSingleton(requestContainer);
                    services.AddSingleton<IAuditLogManager, AuditLogManager>();
                    services.AddSingleton<IAuditLogDataAccess, AuditLogDataAccess>();
                    services.AddSingleton<IAuditEmailSender, AuditEmailSender>();
                    services.AddSingleton<IResourceManager, ResourceManager>();
                    // The options delegate closes over these values, and they are applied when
                    // AppSettings is first resolved.
                    services.Configure<AppSettings>(settings =>
                    {
                        settings.FeatureSet = featureSet;
                        settings.Branding = branding;
                        settings.HttpPort = process.port.ToString();
                        settings.HttpsPort = process.portHttps.ToString();
                        settings.UIProcessUrl = selfHostUrl;
                        settings.QuartzSettings = profile.quartz?.ToNameValueCollection();
                        settings.DORDALIXUrlPattern = profile.dordalixUrlPattern;
                        settings.DORDALIXConnectionPort = profile.dordalixConnectionPort;
                        settings.AdLdap = profile.adLdap;
                        settings.AdGroups = profile.adGroups;
                        settings.DisableSmartDiscovery = profile.disableSmartDiscovery;
                        settings.DisableWindowsAuthentication = profile.disableWindowsAuthentication;
                        settings.LDACustomPort = profile.LDACustomPort;
                        settings.ObrovikStartTime = startTime;
                        settings.DatabaseSettings = DatabaseSettings;
                        settings.ConnectionString = connectionString;
                    });

                    foreach (var activator in activators)
                    {
                        // Activators register after the shared singletons; with Microsoft DI, a
                        // later registration of the same service type is the one resolved for a
                        // single instance.
                        activator.Initialize(services, selfHostUrl, registryUrl);
                    }
                })
                .UseStartup<Startup>()
                .Build();
        }

        /// <summary>
        /// The process serves the controllers of the parts it activates (an activator's namespace root, e.g.
        /// OBROVIK.Service.Auth for OBROVIK.Service.Auth.Activation.AuthServiceActivator) and the launcher's own; the
        /// API gate routes the other services' requests to the process the registry names.
        /// </summary>
        private static ApplicationPartManager CreatePartManager(IEnumerable<ServiceActivator> activators)
        {
            // Example: OBROVIK.Service.Auth.Activation gives the root "OBROVIK.Service.Auth.", and
            // "OBROVIK.Main.Launcher." is appended for the launcher's own controllers. The
            // trailing dot stops "OBROVIK.Service.Auth" from also matching a namespace such as
            // "OBROVIK.Service.AuthX".
            var roots = activators.Select(a => a.GetType().Namespace.Replace(".Activation", string.Empty) + ".")
                .Append(typeof(Program).Namespace + ".").ToList();
            var manager = new ApplicationPartManager();
            // Only the launcher's assembly is a part, so controllers are found only in that
            // assembly, and the roots then narrow them.
            manager.ApplicationParts.Add(new AssemblyPart(typeof(Program).Assembly));
            manager.FeatureProviders.Add(new HostedControllerFeatureProvider(roots));
            return manager;
        }

        private class HostedControllerFeatureProvider : ControllerFeatureProvider
        {
            private readonly List<string> roots;

            public HostedControllerFeatureProvider(List<string> roots)
            {
                this.roots = roots;
            }

            protected override bool IsController(TypeInfo typeInfo)
            {
                // A dot is appended to the namespace, so a controller directly in a root namespace
                // matches as well as those below it. A type with no namespace becomes "." and
                // matches no root.
                return base.IsController(typeInfo) && roots.Any(root => (typeInfo.Namespace + ".").StartsWith(root, StringComparison.Ordinal));
            }
        }

        /// <summary>
        /// Starts every other process of the profile with this program, and gives the watchdog what it needs to start
        /// them again.
        /// </summary>
        private static void StartProcesses(ProfileMain profile, IDependencyInjection container, string registryUrl)
        {
            var processController = container.GetRequiredService<IProcessController>();
            var watchdog = container.GetRequiredService<IWatchdog>();
            var command = GetProgramCommand();
            // Every profile process except proc_main is registered with the watchdog before it is
            // started, using the same command this program was started with.
            foreach (var process in profile.processes.Where(p => p.id != MainProcessId))
            {
                watchdog.AddProcessInfo(process.id, command.FileName, command.Arguments);
                // Each child receives the master's registry URL, so its services register with the
                // master.
                processController.Execute(process.id, registryUrl, command.FileName, command.Arguments);
            }
        }

        /// <summary>
        /// The command that runs this program again: the program itself, or the dotnet host with this program's dll.
        /// </summary>
        private static (string FileName, string Arguments) GetProgramCommand()
        {
            // When the program runs under the dotnet host, ProcessPath is the dotnet executable,
            // so the entry assembly's path is passed as the argument. The path is quoted so that
            // spaces in it survive.
            var fileName = Environment.ProcessPath;
            var isDotnetHost = string.Equals(Path.GetFileNameWithoutExtension(fileName), "dotnet", StringComparison.OrdinalIgnoreCase);
            // For a standalone executable, Arguments is null and the file name alone runs the
            // program.
            return (fileName, isDotnetHost ? $"\"{Assembly.GetEntryAssembly().Location}\"" : null);
        }
    }
}
