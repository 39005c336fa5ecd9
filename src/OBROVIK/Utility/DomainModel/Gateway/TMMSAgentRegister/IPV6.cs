using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// IPV6 details
    /// </summary>
    public class IPV6
    {
        /// <summary>
        /// IPV6 protocol
        /// </summary>
        [XmlElement(ElementName = "protocol")]
        public OnOffType Protocol { get; set; }

        /// <summary>
        /// IPV6 Ra
        /// </summary>
        [XmlElement(ElementName = "ra")]
        public OnOffType RA { get; set; }

        /// <summary>
        /// IPV6 DHCP
        /// </summary>
        [XmlElement(ElementName = "dhcp")]
        public OnOffType DHCP { get; set; }

        /// <summary>
        /// IPV6 manual ip address
        /// </summary>
        [XmlElement(ElementName = "manual_ip_address")]
        public string ManualIPAddress { get; set; }

        /// <summary>
        /// IPV6 manual ip address prefix length
        /// </summary>
        [XmlElement(ElementName = "manual_ip_address_prefix_length")]
        public int? ManualIPAddressPrefixLength { get; set; }

        /// <summary>
        /// IPV6 link local ip address
        /// </summary>
        [XmlElement(ElementName = "linklocal_ip_address")]
        public string LinkLocalIPAddress { get; set; }

        /// <summary>
        /// IPV6 stateless ip address
        /// </summary>
        [XmlElement(ElementName = "stateless_ip_address")]
        public List<string> StatelessIPAddress { get; set; }

        /// <summary>
        /// IPV6 stateless ip address prefix length
        /// </summary>
        [XmlElement(ElementName = "stateless_ip_address_prefix_length")]
        public List<int> StatelessIPAddressPrefixLength { get; set; }

        /// <summary>
        /// IPV6 stateful ip address
        /// </summary>
        [XmlElement(ElementName = "stateful_ip_address")]
        public string StatefulIPAddress { get; set; }

        /// <summary>
        /// IPV6 stateful ip address prefix length
        /// </summary>
        [XmlElement(ElementName = "stateful_ip_address_prefix_length")]
        public int StatefulIPAddressPrefixLength { get; set; }

        /// <summary>
        /// IPV6 default gateway
        /// </summary>
        [XmlElement(ElementName = "default_gateway")]
        public string DefaultGateway { get; set; }

        /// <summary>
        /// IPV6 domain name
        /// </summary>
        [XmlElement(ElementName = "domain_name")]
        public string DomainName { get; set; }

        /// <summary>
        /// IPV6 primary dns server
        /// </summary>
        [XmlElement(ElementName = "primary_dns_server")]
        public string PrimaryDNSServer { get; set; }

        /// <summary>
        /// IPV6 secondary dns server
        /// </summary>
        [XmlElement(ElementName = "secondary_dns_server")]
        public string SecondaryDNSServer { get; set; }
    }
}
