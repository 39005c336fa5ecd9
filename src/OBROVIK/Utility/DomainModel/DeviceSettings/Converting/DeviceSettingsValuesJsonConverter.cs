/*
 * Converts DeviceSettingsValues trees to and from JSON objects whose property names are integer
 * keys. Reading loads one JObject and walks it recursively. A scalar is added under its key as
 * text, and each element of a scalar array is added under the same key with the flag true. An
 * array of objects becomes a List<DeviceSettingsValues>, and a nested object becomes a nested
 * DeviceSettingsValues. Writing picks the JSON shape from each stored value's runtime type.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Converting
{
    internal class DeviceSettingsValuesJsonConverter : JsonConverter<DeviceSettingsValues>
    {
        private ILogger<DeviceSettingsValuesJsonConverter> _log => _lazyLog.Value;
        private readonly Lazy<ILogger<DeviceSettingsValuesJsonConverter>> _lazyLog = IoC.Instance().GetLazy<ILogger<DeviceSettingsValuesJsonConverter>>();

        public override DeviceSettingsValues ReadJson(JsonReader reader, Type objectType, DeviceSettingsValues existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            // Any token other than StartObject, including null, is logged and gives null instead
            // of an exception.
            if (reader.TokenType != JsonToken.StartObject)
            {
                _log.LogError("DeviceSettingsValues is not object or null");
                return null;
            }

            JObject jobject = JObject.Load(reader);
            var deviceSettingsValues = new DeviceSettingsValues();
            ForeachObjectValue(jobject, deviceSettingsValues);

            return deviceSettingsValues;
        }

        private void ForeachObjectValue(JObject obj, DeviceSettingsValues values)
        {
            foreach (var valPair in obj)
            {
                // Every property name must parse as an int: "12" gives key 12, while a non-numeric
                // name makes int.Parse throw.
                int key = int.Parse(valPair.Key);
                if (valPair.Value is JValue nativeValue)
                {
                    // Scalars are stored as their ToString text, so 3 becomes "3" and true becomes
                    // "True"; a JSON null passes a null string.
                    values.Add(nativeValue.Value?.ToString(), key, false);
                }
                else if (valPair.Value is JArray arr && arr.Count > 0)
                {
                    // The first element decides how the array is read; an empty array matches no
                    // branch and adds nothing for its key.
                    if (arr[0] is JValue)
                    {
                        foreach (JValue val in arr)
                        {
                            values.Add(val.Value?.ToString(), key, true);
                        }
                    }
                    else if (arr[0] is JObject)
                    {
                        var nativeListValues = new System.Collections.Generic.List<DeviceSettingsValues>();
                        // The list is stored under the key first and then filled, each new item
                        // being populated by the recursive call.
                        values[key] = nativeListValues;
                        foreach (JObject arrayObj in arr)
                        {
                            var supportedObj = new DeviceSettingsValues();
                            nativeListValues.Add(supportedObj);
                            ForeachObjectValue(arrayObj, supportedObj);
                        }
                    }
                }
                else if (valPair.Value is JObject objValue)
                {
                    var supportedObj = new DeviceSettingsValues();
                    values[key] = supportedObj;
                    ForeachObjectValue(objValue, supportedObj);
                }
            }
        }

        public override void WriteJson(JsonWriter writer, DeviceSettingsValues value, JsonSerializer serializer)
        {
            writer.WriteStartObject();
            foreach (var objects in value)
            {
                writer.WritePropertyName(objects.Key.ToString());
                if (objects.Value is DeviceSettingsValues settingsValues)
                {
                    WriteJson(writer, settingsValues, serializer);
                }
                else if (objects.Value is System.Collections.Generic.List<string> stringValues)
                {
                    // Values held as List<string> become a JSON array of strings, so numbers read
                    // from an array come back as strings.
                    writer.WriteStartArray();
                    foreach (string stringValue in stringValues)
                    {
                        writer.WriteValue(stringValue);
                    }
                    writer.WriteEndArray();
                }
                else if (objects.Value is System.Collections.Generic.List<DeviceSettingsValues> listValues)
                {
                    writer.WriteStartArray();
                    foreach (DeviceSettingsValues listValue in listValues)
                    {
                        WriteJson(writer, listValue, serializer);
                    }
                    writer.WriteEndArray();
                }
                else
                {
                    // Any other value goes to WriteValue unchanged; single scalars read earlier
                    // are strings, so they are written as JSON strings.
                    writer.WriteValue(objects.Value);
                }
            }
            writer.WriteEndObject();
        }
    }
}
