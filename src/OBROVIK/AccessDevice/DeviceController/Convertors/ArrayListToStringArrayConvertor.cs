namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    /// <summary>
    /// Converter. Converts ArrayList to string[]
    /// </summary>
    /// <remarks>Related parameter name of convertor: convertor: "ArrayListToStringArrayConvertor"</remarks>
    internal class ArrayListToStringArrayConvertor : IPropertyConvertor
    {
        #region IPropertyConvertor Members
        /// <summary>
        /// Initializes the converter.
        /// </summary>
        /// <param name="convertorData">List of child properties. Copied from convertor-data of device_settings.xml</param>
        /// <param name="torlelinProperty">Parameter description. Used to determine the parameter type</param>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {

        }
        /// <summary>
        /// Returns the sourse value.
        /// </summary>
        /// <param name="value">ArrayList</param>
        /// <returns>ArrayList value</returns>
        public object Vo2Ui(object value)
        {
            // The value passes through unchanged, with no check of its type.
            return value;
        }
        /// <summary>
        /// Converts the string array to the ArrayList.
        /// </summary>
        /// <param name="value">string[]</param>
        /// <returns>ArrayList</returns>
        public object Ui2Vo(object value)
        {
            // A value that is not enumerable gives null.
            IEnumerable array = value as IEnumerable;
            if (array == null)
            {
                return null;
            }
            var stringArray = new List<string>();
            foreach (object item in array)
            {
                // An element that is not a string throws an InvalidCastException here, because
                // this method has no catch. A null element is kept as null.
                stringArray.Add((string)item);
            }
            return stringArray.ToArray();
        }
        #endregion
    }
}
