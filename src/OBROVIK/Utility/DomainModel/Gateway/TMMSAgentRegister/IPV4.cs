using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// IPV4 details
    /// </summary>
    public class IPV4
    {
        /// <summary>
        /// IPV4 protocol
        /// </summary>
        [XmlElement(ElementName = "protocol")]
        public OnOffType Protocol { get; set; }

        /// <summary>
        /// IPV4 DHCP
        /// </summary>
        [XmlElement(ElementName = "dhcp")]
        public OnOffType DHCP { get; set; }

        /// <summary>
        /// IPV4 auto ip
        /// </summary>
        [XmlElement(ElementName = "auto_ip")]
        public OnOffType AutoIp { get; set; }

        /// <summary>
        /// IPV4 IP address
        /// </summary>
        [XmlElement(ElementName = "ip_address")]
        public string IPAddress { get; set; }

        /// <summary>
        /// IPV4 subnet mask
        /// </summary>
        [XmlElement(ElementName = "subnet_mask")]
        public string SubNetMask { get; set; }

        /// <summary>
        /// IPV4 default gateway
        /// </summary>
        [XmlElement(ElementName = "default_gateway")]
        public string DefaultGateway { get; set; }

        /// <summary>
        /// IPV4 domain name
        /// </summary>
        [XmlElement(ElementName = "domain_name")]
        public string DomainName { get; set; }

        /// <summary>
        /// IPV4 primary dns server
        /// </summary>
        [XmlElement(ElementName = "primary_dns_server")]
        public string PrimaryDNSServer { get; set; }

        /// <summary>
        /// IPV4 secondary dns server
        /// </summary>
        [XmlElement(ElementName = "secondary_dns_server")]
        public string SecondaryDNSServer { get; set; }
    }
}
