/*
 * Wires the device service into the dependency container and registers it under its descriptor's
 * URI name, name and operation types. InitializeInternal adds the device and worker services plus
 * the data access, filter and client singletons they use. ActivateInternal then passes the
 * descriptor's values to RegisterService. ShutdownInternal has nothing to release.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Certificate;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.DeviceListView;
using OBROVIK.DataAccess.Data.DeviceRegistration;
using OBROVIK.Service.Device.Filters;
using OBROVIK.Service.Device.Filters.Abstract;
using OBROVIK.Service.Device.Services;
using OBROVIK.Service.Device.Services.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Device.Services;

namespace OBROVIK.Service.Device.Activation
{
    /// <summary>
    /// Starts the device service under "device-service": its routes (DeviceController), which are also the device
    /// worker's, registered with the operation types the worker takes (DeviceServiceDescriptor.Operations).
    /// </summary>
    public class DeviceServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.DeviceService;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // AddSingleton appends a registration even when one already exists, and resolving a
            // single instance returns the last one added.
            services.AddSingleton<IDeviceService, DeviceService>();
            services.AddSingleton<IDeviceWorkerService, DeviceWorkerService>();
            // TryAddSingleton adds nothing when the type is already registered. Shared types such
            // as IDeviceFilterService, IDeviceDataAccess and ITaskManagerClient, which
            // FirmwareUpgradeActivator also registers, therefore get one registration whichever
            // activator runs first.
            services.TryAddSingleton<IDeviceFilterService, DeviceFilterService>();
            services.TryAddSingleton<IViewDataAccess, ViewDataAccess>();
            services.TryAddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.TryAddSingleton<IDeviceAlertDataAccess, DeviceAlertDataAccess>();
            services.TryAddSingleton<IDeviceWorkerDataAccess, DeviceWorkerDataAccess>();
            services.TryAddSingleton<IDeviceRegistrationDataAccess, DeviceRegistrationDataAccess>();
            services.TryAddSingleton<ICertificateDataAccess, CertificateDataAccess>();
            services.TryAddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.TryAddSingleton<IPollingManagerClient, PollingManagerClient>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            var descriptor = new DeviceServiceDescriptor();
            // The descriptor's Operations sequence is evaluated here, once at activation, and
            // copied into the array that RegisterService takes.
            RegisterService(descriptor.UriName, descriptor.Name, descriptor.Operations.ToArray());
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
