/*
 * Wires the device registration services, plus the data access and client they use, into the
 * container. It then registers the service under a fixed URI name and service name for the
 * register and unregister operations. Shutdown releases nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Service.DeviceRegistration.Services;
using OBROVIK.Service.DeviceRegistration.Services.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceRegistration.Services;
using OBROVIK.Worker.DeviceRegistration.Services.Abstract;

namespace OBROVIK.Service.DeviceRegistration.Activation
{
    /// <summary>
    /// Starts the device registration service, whose controller is also the registration worker of the
    /// operations registered here.
    /// </summary>
    public class DeviceRegistrationActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.DORDALIXDeviceRegistration;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // The three registration services use AddSingleton, which appends even when a
            // registration exists. The data access and task manager client use TryAddSingleton, so
            // DeviceServiceActivator's registrations of IDeviceDataAccess and ITaskManagerClient
            // are not duplicated.
            services.AddSingleton<IDeviceRegistrationService, DeviceRegistrationService>();
            services.AddSingleton<IDeviceRegistrationWorkerService, DeviceRegistrationWorkerService>();
            services.AddSingleton<IRegistrationService, RegistrationService>();
            services.TryAddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.TryAddSingleton<ITaskDataAccess, TaskDataAccess>();
            services.TryAddSingleton<ITaskManagerClient, TaskManagerClient>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The URI name stays equal to DeviceRegistrationServiceDescriptor.UriName.
            this.RegisterService("device-registration-service", ServiceName.DeviceRegistrationService, new[] { OperationType.RegisterDevice, OperationType.UnregisterDevice });
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
