using System;
using System.Collections.Generic;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// IPropertyConvertor class to used to convert any null string values to an empty string to pass in to the VO class
    /// </summary>
    internal class NullToEmptyStringConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initializes the <code>NullToEmptyStringConvertor</code> with the given convertor data
        /// </summary>
        /// <param name="convertorData">the data given from the <code>.xml</code> file</param>
        /// <param name="torlelinProperty">Describing the property getting initialized with its name, browseType, accessMode, typeName and their values</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // no initialization is needed
        }

        /// <summary>
        /// VO Value -> UI Value
        /// </summary>
        /// <param name="value">VO value</param>
        /// <returns>corresponding UI value</returns>
        public Object Vo2Ui(Object value)
        {
            // Only null is replaced with an empty string; every other value, including
            // non-strings, passes through unchanged. Both directions behave the same way.
            return (value == null)? "" :  value;
        }

        /// <summary>
        /// UI Value -> VO Value
        /// </summary>
        /// <param name="value">UI value</param>
        /// <returns>corresponding VO value</returns>
        public Object Ui2Vo(Object value)
        {
            return (value == null) ? "" : value;
        }
    }
}
