namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System.Collections.Generic;
    using System.Xml;

    using IP_ADDRESS = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.IPV6_ADDRESS_TYPE;

    /// <summary>
    /// Convert IPV6_ADDRESS_TYPE[] into List<string> and vice verse
    /// </summary>
    internal class StatelessIpAddressesConvertor : IPropertyConvertor
    {
        #region IPropertyConvertor interface methods 

        /// <summary>
        /// Initialize convertor
        /// </summary>
        /// <param name="convertorData">custom convertor data stone in TorlelinPropertyData.xml</param>
        /// <param name="torlelinProperty">property belonging to the convertor</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// Convert IPV6_ADDRESS_TYPE[] to List<string>
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Vo2Ui(object value)
        {
            // Anything other than an IPV6_ADDRESS_TYPE array, including a list of another element
            // type, gives null rather than an empty list.
            IP_ADDRESS[] addresses = value as IP_ADDRESS[];
            if (addresses == null)
            {
                return null;
            }

            List<string> ips = new List<string>();
            foreach (IP_ADDRESS anIp in addresses)
            {
                // A null address value becomes an empty string, so the list keeps one entry per
                // address and the positions line up with the array.
                ips.Add(anIp.Value ?? "");
            }

            return ips;
        }

        /// <summary>
        /// Convert List<string> to IPV6_ADDRESS_TYPE[]
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Ui2Vo(object value)
        {
            List<string> ips = value as List<string>;
            if (ips == null)
            {
                return null;
            }

            // The array is sized from the list count, so each string fills exactly one slot in the
            // same order.
            IP_ADDRESS[] result = new IP_ADDRESS[ips.Count];
            int index = 0;
            foreach (string ip in ips)
            {
                result[index] = new IP_ADDRESS();
                // The index moves on only after Value is set, so Value goes into the element that
                // was just created.
                result[index++].Value = ip;
            }

            return result;
        }

        #endregion
    }
}
