namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Convert String to Int
    /// </summary>
    internal class ToIntConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initialize the convert
        /// </summary>
        /// <param name="convertorData">custom convertor data stone in TorlelinPropertyData.xml</param>
        /// <param name="torlelinProperty">property belonging to the convertor</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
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

            int retVal;
            try
            {
                // Parsing goes through ToString, so a string, a number or any object whose text is
                // a whole number works.
                retVal = int.Parse(value.ToString());
            }
            catch
            {
                // Text that is not a whole number, or that is outside the int range, gives null
                // instead of throwing.
                return null;
            }

            return retVal;
        }

        /// <summary>
        /// Convert a value from UI to VO format
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Ui2Vo(object value)
        {
            // The UI value goes back unchanged, with no conversion to string.
            return value;
        }
    }
}
