/*
 * Reads a JSON object of integer-keyed setting entries into a SupportedSettingsModel. For each
 * entry it picks the concrete IUISettingEntity type from the entry's properties and key, then lets
 * Json.NET's ToObject fill it. An entry with "enabled" becomes UiComplexPropertyInfo if it also
 * has "subSettings", otherwise UIPropertyInfo. An entry without "enabled" becomes UIGridInfo when
 * the key is a declared DeviceSettingsGridId value, otherwise UIAdvancedInfo. Writing is not
 * supported.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using System;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Converting
{
    public class SupportedSettingsJsonConverter : JsonConverter<SupportedSettingsModel>
    {
        private ILogger<SupportedSettingsJsonConverter> _log => _lazyLog.Value;
        private readonly Lazy<ILogger<SupportedSettingsJsonConverter>> _lazyLog = IoC.Instance().GetLazy<ILogger<SupportedSettingsJsonConverter>>();

        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, SupportedSettingsModel value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override SupportedSettingsModel ReadJson(JsonReader reader, Type objectType, SupportedSettingsModel existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Any non-object token is logged and gives null.
            if (reader.TokenType != JsonToken.StartObject)
            {
                _log.LogError("UISettingsEntity is not object or null");
                return null;
            }

            JObject jobject = JObject.Load(reader);
            var supportedSettings = new SupportedSettingsModel();
            ForeachObjectValue(jobject, supportedSettings);

            return supportedSettings;
        }

        private void ForeachObjectValue(JObject obj, SupportedSettingsModel supportedSettings)
        {
            foreach (var valPair in obj)
            {
                // Keys must be integer text: "7" gives 7, and the same key also feeds the grid
                // check.
                int key = int.Parse(valPair.Key);
                var settingObj = valPair.Value as JObject;

                IUISettingEntity val;

                // Only the presence of the property counts, so even "enabled": null selects a
                // property type.
                if (settingObj.TryGetValue("enabled", out _))
                {
                    if (settingObj.TryGetValue("subSettings", out _))
                    {
                        // Complex Property.
                        val = settingObj.ToObject<UiComplexPropertyInfo>();
                    }
                    else
                    {
                        val = settingObj.ToObject<UIPropertyInfo>();
                    }
                }

                // device settings grid exists
                else if (Enum.IsDefined(typeof(DeviceSettingsGridId), key))
                {
                    // Key 7 selects UIGridInfo only if some DeviceSettingsGridId member has the
                    // value 7.
                    val = settingObj.ToObject<UIGridInfo>();
                }

                else
                {
                    val = settingObj.ToObject<UIAdvancedInfo>();
                }

                supportedSettings.Add(key, val);
            }
        }
    }
}
