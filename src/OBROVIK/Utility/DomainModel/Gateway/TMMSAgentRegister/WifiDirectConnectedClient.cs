using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// WIFI Direct Connected Client
    /// </summary>
    public class WifiDirectConnectedClient
    {
        /// <summary>
        /// Client MAC Address
        /// </summary>
        [XmlElement(ElementName = "client_mac_address")]
        public string ClientMACAddress { get; set; }

        /// <summary>
        /// Client Device Name
        /// </summary>
        [XmlElement(ElementName = "client_device_name")]
        public string ClientDeviceName { get; set; }

    }
}
