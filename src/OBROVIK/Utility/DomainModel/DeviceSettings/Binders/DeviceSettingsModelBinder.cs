/*
 * Base class with helpers that build a model for ASP.NET Core binding, either from a JSON request
 * body or from value-provider keys. The body helper reads the whole body, deserializes it with
 * Json.NET and sets the binding result itself. The key helper walks prefixed keys of a
 * CompositeValueProvider, recursing into a DeviceSettingsValues tree, and returns that tree for
 * the caller to store.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Ioc;
using System.IO;
using System.Linq;
using System;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Binders
{
    public class DeviceSettingsModelBinder
    {

        private ILogger<DeviceSettingsModelBinder> _logger
        {
            get
            {
                return _lazyLogger.Value;
            }
        }
        /// <summary>
        /// The logger is resolved from the IoC container only on first use of _logger, not when the
        /// binder is constructed.
        /// </summary>
        private readonly Lazy<ILogger<DeviceSettingsModelBinder>> _lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceSettingsModelBinder>>();

        /// <summary>
        /// Returns true only when the body holds non-whitespace text that Json.NET deserializes
        /// without throwing. An empty body returns false and leaves Result untouched; a parse error
        /// sets Result to failed and also returns false.
        /// </summary>
        protected bool GetDeviceSettingsValuesFromBody<T>(ModelBindingContext bindingContext)
        {
            HttpContext httpContext = bindingContext.HttpContext;

            string requestInput = null;

            var streamReader = new StreamReader(httpContext.Request.Body);
            requestInput = streamReader.ReadToEnd();

            if (!String.IsNullOrWhiteSpace(requestInput))
            {
                try
                {
                    T constructed = JsonConvert.DeserializeObject<T>(requestInput);
                    bindingContext.Result = ModelBindingResult.Success(constructed);
                    return true;
                }
                catch (Exception e)
                {
                    bindingContext.Result = ModelBindingResult.Failed();
                    _logger.LogError("GetDeviceSettingsValuesFromBody(): Can not deserialize DeviceSettingsValues - " + requestInput + ". Message - " + e.Message);
                }
            }

            return false;
        }

        protected DeviceSettingsValues GetDeviceSettingsValuesFromForm(IValueProvider provider, string keyPrefix)
        {
            CompositeValueProvider compositeValueProvider = provider as CompositeValueProvider;

            if (compositeValueProvider == null)
            {
                return null;
            }

            DeviceSettingsValues values = GetDeviceSettingsValues(compositeValueProvider, keyPrefix);

            if (values == null || !values.Any())
            {
                return null;
            }

            return values;
        }

        private DeviceSettingsValues GetDeviceSettingsValues(CompositeValueProvider compositeProvider, string keyPrefix)
        {

            var result = new DeviceSettingsValues();

            foreach (var item in compositeProvider.GetKeysFromPrefix(keyPrefix))
            {

                // Each key is the child name after the prefix and must parse as an integer id. For
                // example, with prefix settings, the key settings[12] gives Key 12 and Value
                // settings[12]. A non-numeric key makes Convert.ToInt32 throw.
                var id = Convert.ToInt32(item.Key);
                var valueProvider = compositeProvider.GetValue(item.Value);
                var value = valueProvider.FirstValue;

                // A key with a value becomes a leaf entry. A key without a value is either a
                // parent, whose children are read by recursing with its full key as the new
                // prefix, or else an entry added with a null value.
                if (value != null)
                {
                    result.Add(value, id, false);
                }
                else
                {
                    // check children by prefix
                    var childrenIds = compositeProvider.GetKeysFromPrefix(item.Value);

                    if (childrenIds != null && childrenIds.Count > 0)
                    {
                        var childValue = GetDeviceSettingsValues(compositeProvider, item.Value);
                        result.Add(id, childValue);
                    }
                    else
                    {
                        result.Add(null, id, false);
                    }
                }
            }

            if (!result.Any())
            {
                return null;
            }
            else
            {
                return result;
            }
        }
    }
}
