/*
 * Maps property ids to values of three shapes: a string, a list of strings for a multi-valued
 * setting, or a list of nested DeviceSettingsValues rows forming a grid whose key is a grid id.
 * Add builds single values and turns them into lists on repeat, while ForEachValue and
 * ForEachValueAndGrids walk the shapes. Ids in EncryptedPropertiesIds follow a cycle:
 * ClearEncryptedValues nulls them, IsAnyPasswordNull detects the nulls, and RestoreOldPasswords
 * refills them from an earlier map. JSON and MVC binding go through the custom converter and
 * binder named in the attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.Binders;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Converting;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc;


namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
    [DataContract]
    [JsonConverter(typeof(DeviceSettingsValuesJsonConverter))]
    [ModelBinder(BinderType = typeof(DeviceSettingsValuesModelBinder))]
    public class DeviceSettingsValues : Dictionary<int, object>
    {
        /// <summary>
        /// Ids handled by ClearEncryptedValues, IsAnyPasswordNull and RestoreOldPasswords. Adding
        /// an id here puts it under all three.
        /// </summary>
        public static readonly int[] EncryptedPropertiesIds =
        {
            10117
        };

        public delegate void GridAction(DeviceSettingsGridId gridId, List<DeviceSettingsValues> grid);

        public delegate void ValueAction(int propertyId, string value);

        /// <summary>
        /// A string gives one callback, and a string list gives one callback per element in list
        /// order. A grid goes to gridAction only when one is given and is otherwise skipped. Nulls
        /// and any other type are skipped silently.
        /// </summary>
        public void ForEachValue(ValueAction valueAction, GridAction gridAction = null)
        {
            foreach (var parameter in this)
            {
                if (parameter.Value is string)
                {
                    valueAction(parameter.Key, (string)parameter.Value);
                    continue;
                }

                if (parameter.Value is List<string>)
                {
                    foreach (var value in (List<string>)parameter.Value)
                    {
                        valueAction(parameter.Key, value);
                    }

                    continue;
                }

                if (parameter.Value is List<DeviceSettingsValues> && gridAction != null)
                {
                    // The key is cast to the grid id enum unchecked, so a non-grid id holding a
                    // row list still arrives here.
                    gridAction((DeviceSettingsGridId)parameter.Key, (List<DeviceSettingsValues>)parameter.Value);
                }
            }
        }

        /// <summary>
        /// Walks one grid level only. Each row is visited with no gridAction, so grids nested
        /// inside rows are skipped.
        /// </summary>
        public void ForEachValueAndGrids(ValueAction valueAction)
        {
            ForEachValue(valueAction, delegate (DeviceSettingsGridId gridId, List<DeviceSettingsValues> rows)
            {
                foreach (var deviceSettingsValuese in rows)
                {
                    deviceSettingsValuese.ForEachValue(valueAction);
                }
            });
        }

        /// <summary>
        /// As an instance method it is chosen over LINQ's Any extension.
        /// ScheduleTaskDeviceSettingsRequest.IsValid uses it to reject an empty map.
        /// </summary>
        public bool Any() => this.Count > 0;

        /// <summary>
        /// Example: Add("a", 5) stores "a", Add("b", 5) replaces it with ["a","b"], and Add("c", 5)
        /// appends to make ["a","b","c"]. The forceList flag affects only the first value, storing
        /// it as a one-element list so readers always see a list.
        /// </summary>
        public void Add(string value, int propertyId, bool forceList = false)
        {
            if (TryGetValue(propertyId, out var obj))
            {
                if (obj is List<string> list)
                {
                    list.Add(value);
                    return;
                }

                if (obj is string)
                {
                    this[propertyId] = new List<string> { (string)obj, value };
                    return;
                }

                // Reached when the existing value is null, for example after ClearEncryptedValues,
                // or when it is a grid.
                throw new Exception($"Unsupported property {propertyId} value type: {(obj == null ? "null" : obj.GetType().Name)}");
            }

            this[propertyId] = !forceList ? value : new List<string> { value };
        }

        public void ClearEncryptedValues()
        {
            // Sets the value to null but keeps the key, which is what IsAnyPasswordNull and
            // RestoreOldPasswords look for. Ids that are absent stay absent.
            foreach (var encryptedPropertiesId in EncryptedPropertiesIds)
            {
                if (this.ContainsKey(encryptedPropertiesId))
                    this[encryptedPropertiesId] = null;
            }
        }

        public bool IsAnyPasswordNull()
        {
            foreach (var id in DeviceSettingsValues.EncryptedPropertiesIds)
            {
                if (this.TryGetValue(id, out var value) && value == null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Example: if id 10117 is present with null, it takes the old map's non-null value, or
        /// else an empty string. The oldValues argument may be null, and absent ids are left alone.
        /// </summary>
        public void RestoreOldPasswords(DeviceSettingsValues oldValues)
        {
            foreach (var id in DeviceSettingsValues.EncryptedPropertiesIds)
            {
                if (this.TryGetValue(id, out var value) && value == null)
                {
                    if (oldValues != null && oldValues.TryGetValue(id, out var oldValue) && oldValue != null)
                    {
                        this[id] = oldValue;
                    }
                    else
                    {
                        this[id] = string.Empty;
                    }
                }
            }
        }

        public override string ToString()
        {
            // JsonConvert honours the class's JsonConverter attribute, so the text follows
            // DeviceSettingsValuesJsonConverter.
            return JsonConvert.SerializeObject(this);
        }
    }
}
