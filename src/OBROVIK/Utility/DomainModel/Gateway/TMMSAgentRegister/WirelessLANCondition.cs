using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Wireless LAN Condition
    /// </summary>
    public class WirelessLANCondition
    {
        /// <summary>
        /// Connection Status
        /// </summary>
        [XmlElement(ElementName = "connection_status")]
        public WirelessLANConnectionStatusType ConnectionStatus { get; set; }

        /// <summary>
        /// SSID
        /// </summary>
        [XmlElement(ElementName = "ssid")]
        public string SSID { get; set; }

        /// <summary>
        /// Security
        /// </summary>
        [XmlElement(ElementName = "security")]
        public WirelessLANSecurityType Security { get; set; }

        /// <summary>
        /// Channel
        /// </summary>
        [XmlElement(ElementName = "channel")]
        public int Channel { get; set; }

        /// <summary>
        /// RSSI
        /// </summary>
        [XmlElement(ElementName = "rssi")]
        public string rssi { get; set; }

    }
}
