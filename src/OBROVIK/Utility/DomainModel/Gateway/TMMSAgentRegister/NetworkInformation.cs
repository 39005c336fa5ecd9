using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Network Information
    /// </summary>
    public class NetworkInformation
    {
        /// <summary>
        /// Ethermode
        /// </summary>
        [XmlElement(ElementName = "ether_mode")]
        public EtherModeType? EtherMode { get; set; }

        /// <summary>
        /// Host Name
        /// </summary>
        [XmlElement(ElementName = "host_name")]
        public string HostName { get; set; }

        /// <summary>
        /// IPV4
        /// </summary>
        [XmlElement(ElementName = "ipv4")]
        public IPV4 IPV4 { get; set; }

        /// <summary>
        /// IPV6
        /// </summary>
        [XmlElement(ElementName = "ipv6")]
        public IPV6 IPV6 { get; set; }

        /// <summary>
        /// Network Interface Type
        /// </summary>
        [XmlElement(ElementName = "network_interface_type")]
        public NetworkInterfaceType? NetworkInterfaceType { get; set; }

        /// <summary>
        /// Wifi Informtion
        /// </summary>
        [XmlElement(ElementName = "wireless_lan_information")]
        public WirelessLANInformation WirelessLANInformation { get; set; }

        /// <summary>
        /// Wifi Direct Information
        /// </summary>
        [XmlElement(ElementName = "wifi_direct_information")]
        public WifiDirectInformation WifiDirectInformation { get; set; }

    }
}
