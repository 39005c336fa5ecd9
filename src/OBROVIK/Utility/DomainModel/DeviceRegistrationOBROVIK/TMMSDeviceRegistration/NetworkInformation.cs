/*
 * XML element for one network interface, nesting IPV4, IPV6, wireless LAN and Wi-Fi Direct details
 * alongside ether mode and host name. NetworkInterfaceType is an alias for the enum in the gateway
 * agent-registration namespace, not one from this namespace's enum set.
 */
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using NetworkInterfaceType = OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum.NetworkInterfaceType;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class NetworkInformation
    {
        [XmlElement("ether_mode")]
        public EtherModeType? EtherMode { get; set; }
        [XmlElement("host_name")]
        public string HostName { get; set; }
        [XmlElement("ipv4")]
        public IPV4 IPV4 { get; set; }
        [XmlElement("ipv6")]
        public IPV6 IPV6 { get; set; }
        [XmlElement("network_interface_type")]
        public NetworkInterfaceType? NetworkInterfaceType { get; set; }
        [XmlElement("wireless_lan_information")]
        public WirelessLANInformation WirelessLANInformation { get; set; }
        [XmlElement("wifi_direct_information")]
        public WifiDirectInformation WifiDirectInformation { get; set; }

        /// <summary>
        /// Leaves network_interface_type out of the XML whenever the interface type is null, so a
        /// reader sees no element rather than a default value.
        /// </summary>
        public bool ShouldSerializeNetworkInterfaceType()
        {
            return NetworkInterfaceType != null;
        }
    }
}
