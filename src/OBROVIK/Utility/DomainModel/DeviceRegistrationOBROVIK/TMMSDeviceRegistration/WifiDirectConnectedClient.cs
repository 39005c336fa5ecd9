using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    /// <summary>
    /// Wi-Fi Direct Connected Client
    /// </summary>
    public class WifiDirectConnectedClient
    {
        /// <summary>
        /// Wi-Fi Direct Connected Client MAC Address
        /// </summary>
        [XmlElement("client_mac_address")]
        public string ClientMACAddress { get; set; }

        /// <summary>
        /// Wi-Fi Direct Connected Client Device Name
        /// </summary>
        [XmlElement("client_device_name")]
        public string ClientDeviceName { get; set; }
    }
}
