using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    /// <summary>
    /// Wireless LAN Condition
    /// </summary>
    public class WirelessLANCondition
    {
        /// <summary>
        /// connection_status
        /// </summary>
        [XmlElement("connection_status")]
        public WirelessLANConnectionStatusType ConnectionStatus { get; set; }

        /// <summary>
        /// ssid
        /// </summary>
        [XmlElement("ssid")]
        public string SSID { get; set; }

        /// <summary>
        /// security
        /// </summary>
        [XmlElement("security")]
        public WirelessLANSecurityType Security { get; set; }

        /// <summary>
        /// channel
        /// </summary>
        [XmlElement("channel")]
        public int Channel { get; set; }

        /// <summary>
        /// rssi
        /// </summary>
        [XmlElement("rssi")]
        public string rssi { get; set; }
    }
}
