/*
 * Wires the discovery feature into the host. InitializeInternal registers one shared instance each
 * of the discovery manager, its data access and the task and rule manager clients, plus the
 * clustered scheduler. ActivateInternal announces the service and then starts that scheduler.
 */
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.Notifications;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Manager.Discovery.Services;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;

namespace OBROVIK.Manager.Discovery.Activation
{
    public class DiscoveryActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Discovery;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IDiscoveryManager, DiscoveryManager>();
            services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
            services.AddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.AddSingleton<INotificationDataAccess, NotificationDataAccess>();
            services.AddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.AddSingleton<IRuleManagerClient, RuleManagerClient>();
            services.AddClusteredScheduler();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The task manager's finished-task events reach DiscoveryManagerController.
            RegisterService("discovery-service", ServiceName.DiscoveryManager, new[] { ApplicationEventType.TaskFinishedEvent });
            // Saved discovery tasks run as DiscoveryJob on the clustered scheduling set up by
            // AddClusteredScheduler, so their schedules fire only once it is started.
            dependencyContainer.Get<IClusteredScheduler>().Start();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
