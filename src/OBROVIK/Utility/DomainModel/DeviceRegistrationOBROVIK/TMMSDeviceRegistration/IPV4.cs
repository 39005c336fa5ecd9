/*
 * XML element for an interface's IPv4 settings. The three switch fields are nullable OnOffType and
 * each has a ShouldSerialize method, so protocol, dhcp and auto_ip appear only when set. The
 * address, mask, gateway, domain and DNS values are plain strings that are neither parsed nor
 * validated here.
 */
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class IPV4
    {
        [XmlElement("protocol")]
        public OnOffType? Protocol { get; set; }
        [XmlElement("dhcp")]
        public OnOffType? DHCP { get; set; }
        [XmlElement("auto_ip")]
        public OnOffType? AutoIp { get; set; }
        [XmlElement("ip_address")]
        public string IPAddress { get; set; }
        [XmlElement("subnet_mask")]
        public string SubNetMask { get; set; }
        [XmlElement("default_gateway")]
        public string DefaultGateway { get; set; }
        [XmlElement("domain_name")]
        public string DomainName { get; set; }
        [XmlElement("primary_dns_server")]
        public string PrimaryDNSServer { get; set; }
        [XmlElement("secondary_dns_server")]
        public string SecondaryDNSServer { get; set; }

        /// <summary>
        /// The order of these methods does not matter, because XmlSerializer pairs each one with
        /// its property by the name that follows ShouldSerialize.
        /// </summary>
        public bool ShouldSerializeDHCP()
        {
            return DHCP != null;
        }

        public bool ShouldSerializeProtocol()
        {
            return Protocol != null;
        }

        public bool ShouldSerializeAutoIp()
        {
            return AutoIp != null;
        }
    }
}
