using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Communication Settings
    /// </summary>
    public class CommunicationSetting
    {
        /// <summary>
        /// Print Port
        /// </summary>
        [XmlElement(ElementName = "print_port")]
        public int PrintPort { get; set; }

        /// <summary>
        /// Command Center Password
        /// </summary>
        [XmlElement(ElementName = "command_center_password")]
        public string CommandCenterPassword { get; set; }

        /// <summary>
        /// SNMP Timeout
        /// </summary>
        [XmlElement(ElementName = "snmp_timeout")]
        public int SNMPTimeout { get; set; }

        /// <summary>
        /// SNMP Retries
        /// </summary>
        [XmlElement(ElementName = "snmp_retries")]
        public int SNMPRetries { get; set; }

        /// <summary>
        /// SNMP Protocol Mode
        /// </summary>
        [XmlElement(ElementName = "snmp_protocol_mode")]
        public SNMPProtocolModeType SNMPProtocolModeType { get; set; }

        /// <summary>
        /// SNMP Read Community
        /// </summary>
        [XmlElement(ElementName = "snmp_read_community")]
        public string SNMPReadCommunity { get; set; }

        /// <summary>
        /// SNMP Write Community
        /// </summary>
        [XmlElement(ElementName = "snmp_write_community")]
        public string SNMPWriteCommunity { get; set; }

        /// <summary>
        /// SNMP User name
        /// </summary>
        [XmlElement(ElementName = "snmp_username")]
        public string SNMPUsername { get; set; }

        /// <summary>
        /// SNMP Password
        /// </summary>
        [XmlElement(ElementName = "snmp_password")]
        public string SNMPPassword { get; set; }

        /// <summary>
        /// SNMP Authentication
        /// </summary>
        [XmlElement(ElementName = "snmp_authentication")]
        public OnOffType SNMPAuthentication { get; set; }

        /// <summary>
        /// SNMP Authentication Type
        /// </summary>
        [XmlElement(ElementName = "snmp_authentication_type")]
        public SNMPAuthenticationType SNMPAuthenticationType { get; set; }

        /// <summary>
        /// SNMP Privacy
        /// </summary>
        [XmlElement(ElementName = "snmp_privacy")]
        public OnOffType SNMPPrivacy { get; set; }

        /// <summary>
        /// SNMP Privacy Type
        /// </summary>
        [XmlElement(ElementName = "snmp_privacy_type")]
        public SNMPPrivacyType SNMPPrivacyType { get; set; }

        /// <summary>
        /// WS Use SSL
        /// </summary>
        [XmlElement(ElementName = "ws_use_ssl")]
        public OnOffType WSUseSSL { get; set; }

        /// <summary>
        /// WS Authentication Type
        /// </summary>
        [XmlElement(ElementName = "ws_authentication_mode")]
        public WSAuthenticationType WSAuthenticationType { get; set; }

        /// <summary>
        /// WS User Name
        /// </summary>
        [XmlElement(ElementName = "ws_user_name")]
        public string WSUserName { get; set; }

        /// <summary>
        /// WS Password
        /// </summary>
        [XmlElement(ElementName = "ws_password")]
        public string WSPassword { get; set; }
    }
}
