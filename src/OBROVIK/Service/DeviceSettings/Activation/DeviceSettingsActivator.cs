/*
 * Sets up the device settings feature for the service host. InitializeInternal registers every
 * implementation the feature uses as a singleton, covering the service layer, worker-side
 * services, MSTE validation and conversion, result converters, data access, message board support,
 * device filtering, the task manager client, localization and zipping. ActivateInternal then
 * publishes the service under the URI name, name and operations that a new
 * DeviceSettingsDescriptor supplies. ServiceFeature ties the activator to Feature.DeviceSettings,
 * and ShutdownInternal does nothing. Under AddSingleton, each type is built once per service
 * provider and shared by every consumer.
 */
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.DeviceListView;
using OBROVIK.DataAccess.Data.DeviceSettings;
using OBROVIK.Service.DeviceSettings.Services;
using OBROVIK.Service.DeviceSettings.Services.Abstract;
using OBROVIK.Service.DeviceSettingsCore.ResultConverters;
using OBROVIK.Service.DeviceSettingsCore.ResultConverters.Abstract;
using OBROVIK.Service.Device.Filters;
using OBROVIK.Service.Device.Filters.Abstract;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services;
using OBROVIK.Worker.DeviceSettings.Services.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.MessageBoard;
using OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Mste;
using OBROVIK.Worker.DeviceSettings.Services.Mste.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Mste.Validation;
using OBROVIK.Worker.DeviceSettings.Services.PasswordsProtector;
using OBROVIK.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Validation;
using OBROVIK.Worker.DeviceSettings.Services.Validation.Abstract;

namespace OBROVIK.Service.DeviceSettings.Activation
{
    public class DeviceSettingsActivator : ServiceActivator
    {
        public override Feature ServiceFeature
        {
            get { return Feature.DeviceSettings; }
        }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Singleton lifetime gives all callers one shared instance, so each implementation
            // registered here must tolerate concurrent use.
            services.AddSingleton<IDeviceSettingsService, DeviceSettingsService>();
            services.AddSingleton<IValuesValidator, ValuesValidator>();

            // Worker namespace services go into the same container as the service layer, so
            // service classes can depend on them directly.
            services.AddSingleton<IPropertyMapManager, PropertyMapManager>();
            services.AddSingleton<IDeviceSettingsWorkerService, DeviceSettingsWorkerService>();
            services.AddSingleton<IDeviceSettingsDeviceInfoService, DeviceSettingsDeviceInfoService>();

            // The MSTE validator and values converter back the source-file operations that
            // IDeviceSettingsService exposes.
            services.AddSingleton<IMsteXmlValidator, MsteXmlValidator>();
            services.AddSingleton<IMsteValuesConverter, MsteValuesConverter>();

            services.AddSingleton<ISetDeviceSettingsResultConverter, SetDeviceSettingResultConverter>();

            // If another activator registers one of these interfaces in the same collection, a
            // single-instance resolve returns whichever registration came last.
            services.AddSingleton<IDeviceSettingsDataAccess, DeviceSettingsDataAccess>();
            services.AddSingleton<IMessageBoardDataAccess, MessageBoardDataAccess>();
            services.AddSingleton<IMessageBoardService, MessageBoardService>();
            services.AddSingleton<IMessageBoardWorkerService, MessageBoardWorkerService>();
            services.AddSingleton<IDetailedStatusResultConverter, DetailedStatusResultConverter>();
            services.AddSingleton<IDeviceSettingsPasswordProtectorService, DeviceSettingsPasswordProtectorService>();
            services.AddSingleton<IDeviceFilterService, DeviceFilterService>();
            services.AddSingleton<IDeviceDataAccess, DeviceDataAccess>();
            services.AddSingleton<IViewDataAccess, ViewDataAccess>();
            services.AddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.AddSingleton<ILocalizer, Localizer>();
            services.AddSingleton<IZipService, ZipService>();

        }

        /// <summary>
        /// Publishes the service with the operations its worker (the controller) takes from the task manager.
        /// </summary>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The operations sequence is copied into an array before it is passed to
            // RegisterService.
            var descriptor = new DeviceSettingsDescriptor();
            RegisterService(descriptor.UriName, descriptor.Name, descriptor.Operations.ToArray());
        }

        /// <summary>
        /// Left empty because this activator keeps no state of its own between activation and
        /// shutdown.
        /// </summary>
        protected override void ShutdownInternal()
        {
            
        }
    }
}
