/*
 * Reads counter values out of a device object by reflection. Initialize takes each data node's
 * "property" attribute, splits it at dots and keeps pairs of first part and second part. For each
 * pair, Vo2Ui reads the outer property from the given object, then the inner property from that
 * result, and parses the inner value as an int. Ui2Vo returns its input unchanged.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Reflection;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Types;

    using OBROVIK.Utility.Common.Log;

    #endregion

    internal class CounterConvertor : IPropertyConvertor
    {
        private static readonly ILogger<CounterConvertor> logger = Logger.Create<CounterConvertor>();
        private const string SPECIFIED = "Specified";
        private const int PROCESS_NOT_EXISTENT_ERROR = 33685513;
        /// <summary>
        /// Maps an outer property name to one inner property name. For a repeated outer name, the
        /// first one seen is kept.
        /// </summary>
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        /// <summary>
        /// Look for <data property="counters_all_job.total_count"/>
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty kmwsProperty)
        {
            for (int i = 0; i < convertorData.Count; ++i)
            {
                try
                {
                    // A node with no "property" attribute throws here; the exception is logged and
                    // the loop goes on to the next node.
                    string[] propertyParts = convertorData[i].Attributes.GetNamedItem("property").Value.Split('.');
                    AddToProperties(propertyParts);
                }
                catch(Exception ex)
                {
                    logger.LogError(0, ex, "Exception caught trying to Initialize.");
                }
            }
        }

        public object Vo2Ui(object value)
        {
            if(value == null)
            {
                return null;
            }
            ArrayList array = new ArrayList();
            bool assigned = false;
            // Items are added in dictionary enumeration order. A pair whose outer value is null,
            // or whose read throws, adds nothing, so the list can be shorter than the number of
            // pairs.
            foreach(KeyValuePair<string, string> property in _properties)
            {
                try
                {
                    // First level property do not need value convertion
                    object firstValue = GetPropertyValue(value, property.Key);
                    if(firstValue != null)
                    {
                        object secondValue = GetPropertyValue(firstValue, property.Value);
                        if(secondValue != null)
                        {
                            // A non-numeric inner value throws here. That pair is logged and
                            // skipped.
                            array.Add(int.Parse(secondValue.ToString()));
                        }
                        else
                        {
                            // Set as -1 as an "Unknown" status
                            array.Add(-1);
                        }
                        assigned = true;
                    }
                }
                catch(Exception ex)
                {
                    logger.LogError(0, ex, "Vo2Ui: Exception caught for {value}", value);
                }
            }
            // assigned is set only when some outer property was found. An object lacking every
            // configured outer property therefore yields an ErrorResult rather than an empty list.
            if(!assigned)
            {
                logger.LogDebug("Vo2Ui: No value was found: "+value);
                return new ErrorResult(PROCESS_NOT_EXISTENT_ERROR);
            }
            return array;
        }

        public object Ui2Vo(object value)
        {
            return value;
        }

        private void AddToProperties(string[] propertyParts)
        {
            // Only names with exactly two non-empty parts are kept. "counters_all_job.total_count"
            // becomes the pair counters_all_job to total_count, while "a.b.c" or "a." is dropped.
            if(propertyParts.Length == 2 && !string.IsNullOrEmpty(propertyParts[0]) && !string.IsNullOrEmpty(propertyParts[1]) && !_properties.ContainsKey(propertyParts[0]))
            {
                _properties.Add(propertyParts[0], propertyParts[1]);
            }
        }

        private object GetPropertyValue(object value, string propertyName)
        {
            try
            {
                // If the type also has a property with the "Specified" suffix, that property's
                // value decides whether the main property counts as set; false gives null. A
                // missing property, or any reflection failure, also gives null.
                string propertyNameSpecified = propertyName + SPECIFIED;
                TypeInfo type = value.GetType().GetTypeInfo();
                PropertyInfo value1 = type.GetProperty(propertyName);
                PropertyInfo value2 = type.GetProperty(propertyNameSpecified);
                bool effectiveValue = true;
                if(value2 != null)
                {
                    effectiveValue = bool.Parse(value2.GetValue(value, null).ToString());
                }
                if(effectiveValue)
                {
                    return value1.GetValue(value, null);
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
    }
}
