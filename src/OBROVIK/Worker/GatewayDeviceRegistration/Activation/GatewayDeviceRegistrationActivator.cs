/*
 * Sets up the gateway device registration worker for the feature it reports. The worker service
 * and its two data-access types go into the service collection. On activation, the service is
 * registered under its descriptor's route, name and operation types.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.DeviceRegistration;
using OBROVIK.DataAccess.Data.Gateway;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.GatewayDeviceRegistration.Services;
using OBROVIK.Worker.GatewayDeviceRegistration.Services.Abstract;

namespace OBROVIK.Worker.GatewayDeviceRegistration.Activation
{
    /// <summary>
    /// Starts the gateway device registration worker, registered with the operation types its controller takes.
    /// </summary>
    public class GatewayDeviceRegistrationActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.DORDALIXDeviceRegistration;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IGatewayDeviceRegistrationWorkerService, GatewayDeviceRegistrationWorkerService>();
            // TryAddSingleton adds nothing when the interface already has a registration, so any
            // earlier data-access registration stays; the worker service above is added whether or
            // not one exists.
            services.TryAddSingleton<IGatewayDataAccess, GatewayDataAccess>();
            services.TryAddSingleton<IDeviceRegistrationDataAccess, DeviceRegistrationDataAccess>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            var descriptor = new GatewayDeviceRegistrationServiceDescriptor();
            RegisterService(descriptor.UriName, descriptor.Name, descriptor.Operations.ToArray());
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
