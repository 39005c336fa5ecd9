using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Discovery Setting
    /// </summary>
    public class DiscoverySetting
    {
        /// <summary>
        /// Discovery Scope
        /// </summary>
        [XmlElement(ElementName = "discovery_scope")]
        public DiscoveryScopeType DiscoveryScopeType { get; set; }

        /// <summary>
        /// Communication Setting
        /// </summary>
        [XmlElement(ElementName = "communication_setting")]
        public CommunicationSetting CommunicationSetting { get; set; }

        /// <summary>
        /// Use IPV4
        /// </summary>
        [XmlElement(ElementName = "use_ipv4")]
        public OnOffType UseIPV4 { get; set; }

        /// <summary>
        /// Use IPV6
        /// </summary>
        [XmlElement(ElementName = "use_ipv6")]
        public OnOffType UseIPV6 { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        [XmlElement(ElementName = "ip")]
        public List<string> IP { get; set; }

        /// <summary>
        /// IP Range
        /// </summary>
        [XmlElement(ElementName = "ip_range")]
        public List<IPRange> IPRange { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [XmlElement(ElementName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Last Refresh Time
        /// </summary>
        [XmlElement(ElementName = "last_refresh_time")]
        public long LastRefreshTime { get; set; }

        /// <summary>
        /// Discovery ID
        /// </summary>
        [XmlElement(ElementName = "discovery_id")]
        public string DiscoveryId { get; set; }

        /// <summary>
        /// Discover USB
        /// </summary>
        [XmlElement(ElementName = "discover_usb_device")]
        public OnOffType DiscoverUSBDevice { get; set; }

        /// <summary>
        /// Attomatic Device registration
        /// </summary>
        [XmlElement(ElementName = "auto_device_registration")]
        public OnOffType AutoDeviceRegistration { get; set; }

    }
}
