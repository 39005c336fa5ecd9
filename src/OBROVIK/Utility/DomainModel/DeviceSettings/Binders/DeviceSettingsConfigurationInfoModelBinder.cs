/*
 * Binds a DeviceSettingsConfigurationInfo action argument for ASP.NET Core MVC. The base class's
 * body helper runs first. If it returns false, the binder finds the model type's
 * DeviceSettingsValues property, builds a form key prefix from it and asks the base class to read
 * the values from the value provider. Values that are found are wrapped in a new
 * DeviceSettingsConfigurationInfo and reported as a successful result.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Ioc;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Binders
{
    public class DeviceSettingsConfigurationInfoModelBinder : DeviceSettingsModelBinder, IModelBinder
    {
        private ILogger<DeviceSettingsConfigurationInfoModelBinder> logger => lazyLogger.Value;
        /// <summary>
        /// The logger is resolved from the IoC container on first use only, so creating a binder
        /// does not touch the container.
        /// </summary>
        private readonly Lazy<ILogger<DeviceSettingsConfigurationInfoModelBinder>> lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceSettingsConfigurationInfoModelBinder>>();

        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            if (GetDeviceSettingsValuesFromBody<DeviceSettingsConfigurationInfo>(bindingContext))
            {
                return Task.CompletedTask;
            }

            string propertyName;
            {
                // Takes the first public property whose type is exactly DeviceSettingsValues; if
                // there is none, binding is marked failed.
                PropertyInfo property = bindingContext.ModelType.GetProperties().FirstOrDefault(prop => prop.PropertyType == typeof(DeviceSettingsValues));
                if (property == null)
                {
                    bindingContext.Result = ModelBindingResult.Failed();
                    logger.LogError("BindModelAsync. DeviceSettingsConfigurationInfo doesn't contain DeviceSettingsValues property");
                    return Task.CompletedTask;
                }

                // Form keys are prefixed by the model name: model "info" and property
                // "DeviceSetting" give "info.DeviceSetting".
                propertyName = $"{bindingContext.ModelName}.{property.Name}";
            }

            DeviceSettingsValues deviceSettingsValues = GetDeviceSettingsValuesFromForm(bindingContext.ValueProvider, propertyName);
            // When no values are found, Result is left as it was.
            if (deviceSettingsValues != null)
            {
                DeviceSettingsConfigurationInfo configurationInfo = new DeviceSettingsConfigurationInfo()
                {
                    DeviceSetting = deviceSettingsValues
                };

                bindingContext.Result = ModelBindingResult.Success(configurationInfo);
            }

            return Task.CompletedTask;
        }
    }
}
