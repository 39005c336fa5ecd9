/*
 * XML element for an interface's IPv6 settings: protocol, router advertisement and DHCP switches;
 * manual, link-local, stateless and stateful addresses with prefix lengths; and gateway, domain
 * and DNS strings. Unlike the switches in IPV4, these three are non-nullable, so they are always
 * written.
 */
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class IPV6
    {
        [XmlElement("protocol")]
        public OnOffType Protocol { get; set; }
        [XmlElement("ra")]
        public OnOffType RA { get; set; }
        [XmlElement("dhcp")]
        public OnOffType DHCP { get; set; }
        [XmlElement("manual_ip_address")]
        public string ManualIPAddress { get; set; }
        [XmlElement("manual_ip_address_prefix_length")]
        public int? ManualIPAddressPrefixLength { get; set; }
        [XmlElement("linklocal_ip_address")]
        public string LinkLocalIPAddress { get; set; }
        /// <summary>
        /// Stateless addresses and their prefix lengths are two separate lists, each written as
        /// repeated elements. Nothing here links item n of one list to item n of the other, so any
        /// pairing by position is left to the code that fills them.
        /// </summary>
        [XmlElement("stateless_ip_address")]
        public List<string> StatelessIPAddress { get; set; }
        [XmlElement("stateless_ip_address_prefix_length")]
        public List<int> StatelessIPAddressPrefixLength { get; set; }
        [XmlElement("stateful_ip_address")]
        public string StatefulIPAddress { get; set; }
        [XmlElement("stateful_ip_address_prefix_length")]
        public int StatefulIPAddressPrefixLength { get; set; }
        [XmlElement("default_gateway")]
        public string DefaultGateway { get; set; }
        [XmlElement("domain_name")]
        public string DomainName { get; set; }
        [XmlElement("primary_dns_server")]
        public string PrimaryDNSServer { get; set; }
        [XmlElement("secondary_dns_server")]
        public string SecondaryDNSServer { get; set; }

        /// <summary>
        /// Only the manual prefix length is optional; the stateful prefix length is a plain int and
        /// is always written.
        /// </summary>
        public bool ShouldSerializeManualIPAddressPrefixLength()
        {
            return ManualIPAddressPrefixLength != null;
        }
    }
}
