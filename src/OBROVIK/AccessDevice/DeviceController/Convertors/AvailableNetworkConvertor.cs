namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
    using Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

    /// <summary>
    /// Converter. 
    /// </summary>
    /// <remarks>Related parameter name of convertor: convertor: "AvailableNetworkConvertor"</remarks>
    internal class AvailableNetworkConvertor : IPropertyConvertor
    {
        public const string WIRED = "Wired";
        public const string WIRELESS = "Wireless";
        public const string WIFIDIRECT = "Wi-Fi Direct";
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
        /// Converts the object from the core format to the ui format. 
        /// </summary>
        /// <param name="value">object in core format</param>
        /// <returns>properly converted object value</returns>
        public object Vo2Ui(object value)
        {
            // Null gives an empty list, not null. Network types that are not known are skipped.
            ArrayList propValue = new ArrayList();
            if (value != null)
            {
                // The cast throws when the value is not an AVAILABLE_NETWORK_TYPE array.
                var types = (AVAILABLE_NETWORK_TYPE[])value;
                foreach (var type in types)
                {
                    switch (type)
                    {
                        case AVAILABLE_NETWORK_TYPE.WIRED:
                            propValue.Add(WIRED);
                            break;
                        case AVAILABLE_NETWORK_TYPE.WIRELESS:
                            propValue.Add(WIRELESS);
                            break;
                        case AVAILABLE_NETWORK_TYPE.WIFIDIRECT:
                            propValue.Add(WIFIDIRECT);
                            break;
                    }
                }
            }
            return propValue;
        }
        /// <summary>
        /// Focus changes a UI value to a Core value.
        /// </summary>
        /// <param name="value">sourse value</param>
        /// <returns>new value</returns>
        public object Ui2Vo(object value)
        {
            var listVal = new List<AVAILABLE_NETWORK_TYPE>();
            if (value == null) return null;
            var values = value as IEnumerable;
            if (values == null || values.Equals(0)) return null;
            // The loop variable is a string, so an element that is not a string throws. Strings
            // that are not known are dropped.
            foreach (string val in values)
            {
                switch (val)
                {
                    case WIRED:
                        listVal.Add(AVAILABLE_NETWORK_TYPE.WIRED);
                        break;
                    case WIRELESS:
                        listVal.Add(AVAILABLE_NETWORK_TYPE.WIRELESS);
                        break;
                    case WIFIDIRECT:
                        listVal.Add(AVAILABLE_NETWORK_TYPE.WIFIDIRECT);
                        break;
                }
            }
            return listVal.ToArray();
        }
        #endregion
    }
}
