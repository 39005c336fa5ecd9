/*
 * Wires up the polling feature in two phases: InitializeInternal registers the polling scheduler,
 * service, data access and manager clients in the service collection, and ActivateInternal then
 * registers the polling-manager service with the events it listens to and starts the clustered
 * scheduler. Activation resolves the scheduler from the built container, so it relies on
 * initialization having run first.
 */
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.Polling;
using OBROVIK.Manager.Polling.Scheduler;
using OBROVIK.Manager.Polling.Scheduler.Abstract;
using OBROVIK.Manager.Polling.Service;
using OBROVIK.Manager.Polling.Service.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;

namespace OBROVIK.Manager.Polling.Activation
{
    public class PollingActivator : ServiceActivator
    {
        public override Feature ServiceFeature { get { return Feature.Polling; } }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // All are singletons, so scheduler, service and data access state is shared
            // across requests and job runs.
            services.AddSingleton<IPollingScheduler, PollingScheduler>();
            // PollingManagerController receives this service by injection and PollingJob resolves
            // it from the container on each run, so both share the one instance.
            services.AddSingleton<IPollingService, PollingService>();
            services.AddSingleton<IPollingDataAccess, PollingDataAccess>();
            services.AddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.AddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.AddSingleton<IRuleManagerClient, RuleManagerClient>();
            // Needed so that ActivateInternal can resolve IClusteredScheduler from the container.
            services.AddClusteredScheduler();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The events PollingManagerController handles; the uri name is PollingManagerServiceDescriptor's.
            RegisterService("polling-manager", ServiceName.PollingManager, new[] { ApplicationEventType.TaskFinished, ApplicationEventType.NewDevicesDiscovered,
                ApplicationEventType.GWNewDevicesDiscovered, ApplicationEventType.DevicesDeleted, ApplicationEventType.OBROVIKStarted,
                ApplicationEventType.DevicePollingDone, ApplicationEventType.GWManualDiscovery });
            // Started last, only after the service and its event types are registered, so
            // scheduled polling jobs begin once the service is in place.
            dependencyContainer.Get<IClusteredScheduler>().Start();
        }

        /// <summary>
        /// There is nothing to release on shutdown.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
