using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Worker.Discovery.Activation
{
    /// <summary>
    /// Starts the discovery worker: registers its route with the discovery operation, which the discovery
    /// manager hands to the task manager with the addresses to discover.
    /// </summary>
    public class DiscoveryWorkerActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Discovery;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.AddSingleton<IDeviceWorkerDataAccess, DeviceWorkerDataAccess>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            RegisterService("discovery-worker", ServiceName.DiscoveryService, new[] { OperationType.Discover });
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
