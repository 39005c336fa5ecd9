/*
 * Supplies MVC with the custom binder for DeviceSettingsConfigurationInfo parameters. A null
 * context throws, an exactly matching model type gets a new binder instance, and any other type
 * gets null, so MVC consults the next provider.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using System;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Binders
{
    public class DeviceSettingsConfigurationInfoProvider : IModelBinderProvider
    {
        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (context.Metadata.ModelType == typeof(DeviceSettingsConfigurationInfo))
            {
                return new DeviceSettingsConfigurationInfoModelBinder();
            }

            return null;
        }
    }
}
