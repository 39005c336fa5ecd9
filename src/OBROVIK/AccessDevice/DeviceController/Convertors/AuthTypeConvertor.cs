namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    #region

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Extensions;

    using Microsoft.Extensions.Logging;

    using OBROVIK.Utility.Common.Log;
    #endregion

    /// <summary>
    /// Converter. Collects the values of the properties listed in the child nodes <convertor-data/>.
    /// Each node names a property or a property and one of its sub properties, separated by a dot.
    /// </summary>
    /// <remarks>Related parameter name of convertor: convertor: "AuthTypeConvertor"</remarks>
    internal class AuthTypeConvertor : IPropertyConvertor
    {
        private const string SPECIFIED = "Specified";

        private static readonly ILogger<AuthTypeConvertor> logger = Logger.Create<AuthTypeConvertor>();

        /// <summary>
        /// Maps a property name to an optional sub-property name, which is null when there is none.
        /// Only the first entry for a given name is kept.
        /// </summary>
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        #region IPropertyConvertor Members

        /// <summary>
        /// Initializes the converter.
        /// </summary>
        /// <param name="convertorData">List of child properties. Copied from convertor-data of device_settings.xml</param>
        /// <param name="torlelinProperty">Parameter description. Used to determine the parameter type</param>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {
            // A node without a property attribute throws, and that error is logged and the node
            // skipped.
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    string[] propertyParts = convertorData[i].Attributes.GetNamedItem("property").Value.Split('.');
                    AddToProperties(propertyParts);
                }
                catch (Exception e)
                {
                    logger.LogError("Initialize(): Exception caught while initializing AuthTypeConvertor:", e);
                }
            }
        }

        /// <summary>
        /// Converts the object from the core format to the ui format. Try to retrieve property value using names write in convertor-data element.
        /// If all fail or can't retrieve property value, return ErrorResult
        /// </summary>
        /// <param name="value">object in core format</param>
        /// <returns>properly converted object value</returns>
        public object Vo2Ui(object value)
        {
            if (value == null)
                return null;
            var propValue = new ArrayList();
            bool isSuccess = false;
            // A failure on one property is logged and the loop goes on. A null result is still
            // added when there is no sub-property.
            foreach (var propName in this._properties)
            {
                try
                {
                    var result = GetPropertyValue(value, propName.Key);
                    if (propName.Value == null)
                    {
                        propValue.Add(result);
                        isSuccess = true;
                        continue;
                    }
                    // When a sub-property is configured and the outer value is null, nothing is
                    // added, so positions in the list may shift.
                    if (result != null)
                    {
                        var res = GetPropertyValue(result, propName.Value);
                        propValue.Add(res);
                        isSuccess = true;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("Vo2Ui(): Exception caught for " + value, e);
                }
            }
            // Returns the error result only when no property produced any entry at all.
            if (!isSuccess)
            {
                logger.LogError("Vo2Ui(): No value was found. Returning error.");
                return new ErrorResult(33685513);
            }
            return propValue;
        }
        /// <summary>
        /// Returns the sourse value
        /// </summary>
        /// <param name="value">object in torlelin format</param>
        /// <returns>value</returns>
        public object Ui2Vo(object value)
        {
            return value;
        }
        #endregion

        private void AddToProperties(string[] propertyParts)
        {
            // Names with more than one dot or with empty parts are ignored without any message.
            if (propertyParts.Length == 2 && !string.IsNullOrEmpty(propertyParts[0]) && !string.IsNullOrEmpty(propertyParts[1]))
            {
                if (!this._properties.ContainsKey(propertyParts[0]))
                {
                    this._properties.Add(propertyParts[0], propertyParts[1]);
                }
            }
            else if (propertyParts.Length == 1 && !string.IsNullOrEmpty(propertyParts[0]))
            {
                if (!this._properties.ContainsKey(propertyParts[0]))
                {
                    this._properties.Add(propertyParts[0], null);
                }
            }
        }

        private object GetPropertyValue(object value, string propertyName)
        {
            try
            {
                var specifiedPropertyName = propertyName + SPECIFIED;
                var sourcePropertyInfo = value.GetType().GetTypeInfo().GetProperty(propertyName);
                var sourceSpecifiedPropertyInfo = value.GetType().GetTypeInfo().GetProperty(specifiedPropertyName);

                var process = true;
                // A Specified flag that is false hides the value. A missing property throws, which
                // is caught and gives null.
                if (sourceSpecifiedPropertyInfo != null)
                    process = Boolean.Parse(sourceSpecifiedPropertyInfo.GetValue(value, null).ToString());

                if (process)
                    return sourcePropertyInfo.GetValue(value, null);
            }
            catch
            {
                return null;
            }
            return null;
        }
    }
}
