namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
using OBROVIK.Utility.Common.Log;

    using System;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Xml;

    using Microsoft.Extensions.Logging;

    /// <summary>
    /// Convert proerty to Int
    /// </summary>
    internal class SumConvertor : IPropertyConvertor
    {
        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILogger<SumConvertor> logger = Logger.Create<SumConvertor>();

        /// <summary>
        /// Specified Value
        /// </summary>
        const string SPECIFIED = "Specified";

        #region IPropertyConvertor interface methods 

        /// <summary>
        /// Convert
        /// </summary>
        private List<string> _properties = new List<string>();

        /// <summary>
        /// Initialize the convert
        /// </summary>
        /// <param name="convertorData">custom convertor data stone in TorlelinPropertyData.xml</param>
        /// <param name="torlelinProperty">property belonging to the convertor</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    string property = convertorData[i].Attributes.GetNamedItem("property").Value;
                    // Duplicate names are not filtered out, so a property listed twice is added
                    // twice to the total.
                    _properties.Add(property);
                }
                catch (Exception ex)
                {
                    logger.LogError("Initialize(): Exception caught while initializing SumConvertor:", ex);
                }
            }
        }

        /// <summary>
        /// Convert a value from VO to UI format
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Vo2Ui(object value)
        {
            if (value == null)
            {
                return null;
            }

            // Unreadable or unspecified properties add nothing, so with no readable properties the
            // result is 0, not an error.
            int result = 0;
            foreach (string prop in _properties)
            {
                try
                {
                    string specifiedProperty = prop + SPECIFIED;
                    PropertyInfo propInfo = value.GetType().GetTypeInfo().GetProperty(prop);
                    PropertyInfo specProp = value.GetType().GetTypeInfo().GetProperty(specifiedProperty);
                    bool isSpecified = true;
                    if (specProp != null)
                    {
                        // When the flag is false, the property is skipped and adds nothing to the
                        // sum.
                        isSpecified = bool.Parse(specProp.GetValue(value, null).ToString());
                    }

                    if (isSpecified)
                    {
                        object rValue = propInfo.GetValue(value, null);
                        // If the value is null or not a whole number, this throws. The catch below
                        // drops that property in silence and keeps the sum of the rest.
                        result += int.Parse(rValue.ToString());
                    }
                }
                catch
                {
                    // errorneus case
                }
            }

            return result;
        }

        /// <summary>
        /// Convert a value from UI to VO format
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Ui2Vo(object value)
        {
            return value;
        }

        #endregion
    }
}
