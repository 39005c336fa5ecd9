namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

    using Microsoft.Extensions.Logging;

    using OBROVIK.Utility.Common.Log;

    /// <summary>
    /// Convert total color coverage sum of counters into Int
    /// </summary>
    internal class SumColorCoverageCounterConverter : IPropertyConvertor
    {
        public SumColorCoverageCounterConverter()
        {
        }

        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILogger<SumColorCoverageCounterConverter> logger = Logger.Create<SumColorCoverageCounterConverter>();

        /// <summary>
        /// Specified Value
        /// </summary>
        private const string SPECIFIED = "Specified";

        #region IPropertyConvertor interface methods 

        /// <summary>
        /// property dictionary
        /// </summary>
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        /// <summary>
        /// Collects the properties from the PropertyData file and puts them in the _properties dictionary
        /// so that the mapping is the folloowing:
        /// {OuterProperty}:{InnerProperty}
        /// TotalColorCoverage:ColorCoverage_A 
        /// TotalColorCoverage:ColorCoverage_B
        /// TotalColorCoverage:ColorCoverage_Color
        /// TotalColorCoverage:ColorCoverage_Other
        /// </summary>
        /// <param name="convertorData">custom convertor data stone in TorlelinPropertyData.xml</param>
        /// <param name="torlelinProperty">property belonging to the convertor</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // One bad node is logged and skipped, so the other pairs from the same data still
            // load.
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    // examples:
                    // TotalColorCoverage.ColorCoverage_A
                    // TotalColorCoverage.ColorCoverage_B
                    string[] propertyParts = convertorData[i].Attributes.GetNamedItem("property").Value.Split('.');
                    AddToProperties(propertyParts);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Exception caught trying to Initialize.");
                }
            }
        }

        private void AddToProperties(string[] propertyParts)
        {
            // Only a two-part "Outer.Inner" name is kept, keyed by the full name, so several inner
            // names under the same outer key, such as "TotalColorCoverage.ColorCoverage_B" after
            // "_A", are all kept. A repeated full name is ignored.
            if (propertyParts.Length == 2 &&
                !string.IsNullOrEmpty(propertyParts[0]) &&
                !string.IsNullOrEmpty(propertyParts[1]) &&
                !this._properties.ContainsKey(string.Join(".", propertyParts))) // overwriting is not permitted, the first value will hold if there is a second definition
            {
                _properties.Add(string.Join(".", propertyParts), propertyParts[1]);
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

            int result = 0;
            bool hasValue = false;
            // Each listed inner counter whose outer property is present adds to the total. For
            // example, counter values of 10 and 25 give 35.
            foreach (KeyValuePair<string, string> prop in this._properties)
            {
                try
                {
                    // TotalColorCoverage
                    object outerProperty = this.GetPropertyValue(value, prop.Key.Split('.')[0]);
                    // A missing or unspecified outer property is skipped and does not count as a
                    // value found.
                    if (outerProperty != null)
                    {
                        // ColorCoverage_A
                        object innerProperty = this.GetPropertyValue(outerProperty, prop.Value);
                        // If the inner value is null or not a whole number, an exception is logged
                        // and that property adds nothing. hasValue is set only after a parse
                        // succeeds.
                        result += int.Parse(innerProperty.ToString());
                        hasValue = true;
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Vo2Ui: Exception caught for {value}", value);
                }
            }

            // When no counter could be read, an ErrorResult is returned instead of 0, so the UI
            // can tell a real zero from no data.
            if (!hasValue)
            {
                logger.LogDebug("Vo2Ui: No value was found: " + value);
                return new ErrorResult(33685513);
            }

            return result;
        }

        /// <summary>
        /// Convert a value from UI to VO format
        /// Value passed as is, and not converted.
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Ui2Vo(object value)
        {
            // Summed counters are only read from the device, so the value goes back unchanged.
            return value;
        }

        /// <summary>
        /// Get the value of a valid property
        /// </summary>
        /// <param name="value">property object</param>
        /// <param name="propertyName">property name</param>
        /// <returns>property value</returns>
        private object GetPropertyValue(object value, string propertyName)
        {
            try
            {
                // A property "X" can have a companion "XSpecified" flag. When that flag exists and
                // is false, the value counts as absent.
                string specifiedProperty = propertyName + SPECIFIED;
                var propInfo = value.GetType().GetTypeInfo().GetProperty(propertyName);
                var specProp = value.GetType().GetTypeInfo().GetProperty(specifiedProperty);
                bool isSpecified = true;
                // Properties with no Specified flag are always treated as present.
                if (specProp != null)
                {
                    isSpecified = bool.Parse(specProp.GetValue(value, null).ToString());
                }

                if (isSpecified)
                {
                    // A property name that is not found gives a null PropertyInfo. The exception
                    // this causes is caught, and the method returns null.
                    return propInfo.GetValue(value, null);
                }
            }
            catch
            {
                // errorneus case
                return null;
            }

            return null;
        }

        #endregion
    }
}
