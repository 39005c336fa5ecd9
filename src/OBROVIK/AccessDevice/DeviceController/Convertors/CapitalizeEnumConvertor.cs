namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    /// <summary>
    /// Converter. Converts capital letters to lowercase when transmitting enumerated string values, excluding the first character. 
    /// </summary>
    /// <remarks>Related parameter name of convertor: convertor: "CapitalizeEnumConvertor"</remarks>
    internal class CapitalizeEnumConvertor : IPropertyConvertor
    {
        private readonly Assembly _coreServiceAssembly = typeof(CapitalizeEnumConvertor).GetTypeInfo().Assembly;

        private KmwsProperty _torlelinProperty;
        #region IPropertyConvertor Members
        /// <summary>
        /// Initializes the converter.
        /// </summary>
        /// <param name="convertorData">List of child properties. Copied from convertor-data of device_settings.xml</param>
        /// <param name="torlelinProperty">Parameter description. Used to determine the parameter type</param>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {
            _torlelinProperty = torlelinProperty;
        }
        /// <summary>
        /// Converts the object from the core format to the ui format by making all letters, except the first one, lowercase
        /// <example>
        /// Core value: "ONE_LINE"
        /// Ui value: "One_line"
        /// </example>
        /// </summary>
        /// <param name="value">object in core format</param>
        /// <returns>properly converted object value</returns>
        public object Vo2Ui(object value)
        {
            if (value == null)
                return null;
            // Lowers the whole string and then raises the first character, for example
            // "WIFI_DIRECT" becomes "Wifi_direct".
            string result = value.ToString().ToLower();
            if (result.Length > 0)
            {
                result = result[0].ToString().ToUpper() + result.Substring(1);
            }
            return result;
        }
        /// <summary>
        /// Converts the object from the ui format to the core format
        /// </summary>
        /// <param name="value">object in ui format</param>
        /// <returns>properly converted object value</returns>
        public object Ui2Vo(object value)
        {
            if (value == null || _torlelinProperty == null || _torlelinProperty.PropertyTypeName == null)
                return null;

            // Matches against the enum field names in upper case, so the round trip works only
            // when the field names are all upper case.
            string torlelinValue = value.ToString().ToUpper();
            // The type is looked up in this assembly only. A type that is not found gives null,
            // and the chained call then throws.
            FieldInfo[] values = _coreServiceAssembly.GetType(_torlelinProperty.PropertyTypeName).GetTypeInfo().GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (FieldInfo info in values)
            {
                if (info.Name.Equals(torlelinValue))
                {
                    return info.GetRawConstantValue();
                }
            }
            return null;
        }
        #endregion
    }
}
