/*
 * Wires into the container the firmware upgrade services, the device-level firmware controller and
 * upgrade service, and the shared data access, filter, task manager and zip singletons. Activation
 * registers the service with its descriptor's URI name and name, the firmware upgrade operation
 * and the two task events it takes. Shutdown releases nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.DeviceListView;
using OBROVIK.DataAccess.Data.FirmwareUpgrade;
using OBROVIK.Service.Device.Filters;
using OBROVIK.Service.Device.Filters.Abstract;
using OBROVIK.Service.FirmwareUpgrade.Services;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.FirmwareUpgrade.Services;
using OBROVIK.Worker.FirmwareUpgrade.Services.Abstract;
using AccessDeviceFirmwareUpgradeService = OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.FirmwareUpgradeService;
using IAccessDeviceFwUpgradeService = OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.IFirmwareUpgradeService;

namespace OBROVIK.Service.FirmwareUpgrade.Activation
{
    /// <summary>
    /// Starts the firmware upgrade service under "fwu-service": its routes (FirmwareUpgradeController), which hear
    /// of finished tasks, and the firmware upgrade worker (FwUpgradeWorkerController), registered with the
    /// operation it takes.
    /// </summary>
    public class FirmwareUpgradeActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.FirmwareUpgrade;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // These six use AddSingleton, so they are added even when already present, and a
            // single resolve returns the last one added.
            services.AddSingleton<IFirmwareUpgradeService, FirmwareUpgradeService>();
            services.AddSingleton<IFwUpgradeService, FwUpgradeService>();
            services.AddSingleton<ILocalFirmwareExtractor, LocalFirmareExtractor>();
            services.AddSingleton<IFirmwareController, FirmwareController>();
            // IAccessDeviceFwUpgradeService is the AccessDevice IFirmwareUpgradeService. The alias
            // keeps it apart from the IFirmwareUpgradeService registered above, which is a
            // different interface with the same name.
            services.AddSingleton<IAccessDeviceFwUpgradeService, AccessDeviceFirmwareUpgradeService>();
            services.AddSingleton<IFirmwareUpgradeDataAccess, FirmwareUpgradeDataAccess>();
            // IDeviceFilterService, IDeviceDataAccess, IDeviceWorkerDataAccess, IViewDataAccess
            // and ITaskManagerClient are also TryAdded by DeviceServiceActivator with the same
            // implementations, so either order gives one registration each.
            services.TryAddSingleton<IDeviceFilterService, DeviceFilterService>();
            services.TryAddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.TryAddSingleton<IDeviceWorkerDataAccess, DeviceWorkerDataAccess>();
            services.TryAddSingleton<IViewDataAccess, ViewDataAccess>();
            services.TryAddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.TryAddSingleton<IZipService, ZipService>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            var descriptor = new FirmwareUpgradeServiceDescriptor();
            // The operation and event types are written inline; the descriptor supplies only the
            // URI name and name.
            RegisterService(descriptor.UriName, descriptor.Name, new[] { OperationType.FirmwareUpgrade },
                new[] { ApplicationEventType.PersisTaskFinished, ApplicationEventType.TaskFailed });
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
