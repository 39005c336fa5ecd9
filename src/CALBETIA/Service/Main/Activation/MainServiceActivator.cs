/*
 * Registers the Main service and its dependencies as singletons when the service collection is
 * initialized. On activation, it registers the service under the "main-service" key for two
 * operations and three application events. Those operations are discovery and the firmware package
 * download, and the events are application start, shutdown and data reset. The download operation
 * is the local DrsOperationType value 100000, cast into the shared operation type so that it can
 * sit in the same array as Discovery. Shutdown does no cleanup.
 */
using CALBETIA.Service.Main.Assets.DataAccess;
using CALBETIA.Service.Main.Assets.DataAccess.Abstract;
using CALBETIA.Service.Main.Models.Enums;
using CALBETIA.Service.Main.Services;
using CALBETIA.Service.Main.Services.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AuditLog;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.DocumentBox;
using OBROVIK.DataAccess.Data.FileStorage;
using OBROVIK.Utility.AuditLogCore;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Service.Device.Filters;
using OBROVIK.Service.Device.Filters.Abstract;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;

using ServiceOperationType = OBROVIK.Utility.DomainModel.Service.OperationType;

namespace CALBETIA.Service.Main.Activation
{
    /// <summary>
    /// The Main Service implementation service activator.
    /// </summary>
    public sealed class MainServiceActivator : ServiceActivator
    {
        /// <summary>
        /// Gets the Main service feature.
        /// </summary>
        public override Feature ServiceFeature
        {
            // The getter returns the same constant on every call, so the feature this activator
            // reports never changes at run time.
            get { return Feature.Main; }
        }

        /// <summary>
        /// Initializes internal Main service instances.
        /// </summary>
        /// <param name="services">The services collection.</param>
        protected override void InitializeInternal(IServiceCollection services)
        {
            // Every entry is a singleton, so each interface resolves to one shared instance for
            // the container's lifetime, and these implementations are shared by all callers at
            // once. The chain works because each AddSingleton returns the same collection. The
            // standard HttpContextAccessor keeps its context in async-local state, so this single
            // instance still returns the context of the current request.
            services.AddSingleton<IMainService, MainService>()
                    .AddSingleton<IDrsFirmwareUpgradeService, DrsFirmwareUpgradeService>()
                    .AddSingleton<IDeviceDetailsInfoService, DeviceDetailsInfoService>()
                    .AddSingleton<IFileStorage, FileStorage>()
                    .AddSingleton<IFileStorageDataAccess, FileStorageDataAccess>()
                    .AddSingleton<IHttpContextAccessor, HttpContextAccessor>()
                    .AddSingleton<IDeviceDataAccess, DeviceDataAccess>()
                    .AddSingleton<IAuditLogDataAccess, AuditLogDataAccess>()
                    .AddSingleton<IDocumentBoxDataAccess, DocumentBoxDataAccess>()
                    .AddSingleton<IDeviceWorkerDataAccess, DeviceWorkerDataAccess>()
                    .AddSingleton<IAuditEmailSender, AuditEmailSender>()
                    .AddSingleton<ICalbetiaMainDataAccess, CalbetiaMainDataAccess>()
                    .AddSingleton<IEmailSender, EmailSender>()
                    .AddSingleton<ITaskManagerClient, TaskManagerClient>()
                    .AddSingleton<IDeviceFilterService, DeviceFilterService>();
        }

        /// <summary>
        /// Activates internal Main service instances.
        /// </summary>
        /// <param name="dependencyContainer">The dependency container.</param>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Register the main service flow for events and operations it's responsible for.
            RegisterService("main-service", ServiceName.Main, new[] { ServiceOperationType.Discovery, (ServiceOperationType)DrsOperationType.DownloadFirmwarePackage }, new[] { ApplicationEventType.ApplicationStarted, ApplicationEventType.Shutdown, ApplicationEventType.DataReset });
        }

        /// <summary>
        /// Shutdowns all internal services and performs cleanup.
        /// </summary>
        protected override void ShutdownInternal()
        {
            // Nothing to do now.
        }
    }
}
