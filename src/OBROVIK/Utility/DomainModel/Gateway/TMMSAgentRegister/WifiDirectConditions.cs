using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Wifi Direct Conditions
    /// </summary>
    public class WifiDirectConditions
    {
        /// <summary>
        /// Device Name
        /// </summary>
        [XmlElement(ElementName = "device_name")]
        public string DeviceName { get; set; }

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
        /// Pre-Shared Key
        /// </summary>
        [XmlElement(ElementName = "pre_shared_key")]
        public string PreSharedKey { get; set; }

        /// <summary>
        /// Channel
        /// </summary>
        [XmlElement(ElementName = "channel")]
        public int Channel { get; set; }

        /// <summary>
        /// Wifi Direct Connected Client
        /// </summary>
        [XmlElement(ElementName = "connected_client")]
        public List<WifiDirectConnectedClient> ConnectedClient { get; set; }

    }
}
