/*
 * Model binder for DeviceSettingsValues that tries the JSON request body first and falls back to
 * value-provider keys under the model name. A failed JSON parse also falls through to the
 * fallback, which then replaces the failed result with Success, even when the fallback found
 * nothing and returned null.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Ioc;
using System;
using System.Threading.Tasks;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Binders
{
    public class DeviceSettingsValuesModelBinder : DeviceSettingsModelBinder, IModelBinder
    {
        private ILogger<DeviceSettingsValuesModelBinder> logger
        {
            get
            {
                return lazyLogger.Value;
            }
        }
        private readonly Lazy<ILogger<DeviceSettingsValuesModelBinder>> lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceSettingsValuesModelBinder>>();
        
        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            // when body request is exist priority is body
            if(GetDeviceSettingsValuesFromBody<DeviceSettingsValues>(bindingContext))
            {
                return Task.CompletedTask;
            }

            // ModelName serves as the key prefix, so for a model named settings the keys read are
            // settings[...].
            DeviceSettingsValues settings = GetDeviceSettingsValuesFromForm(bindingContext.ValueProvider, bindingContext.ModelName);
            bindingContext.Result = ModelBindingResult.Success(settings);

            return Task.CompletedTask;
        }
    }
}
