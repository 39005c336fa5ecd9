/*
 * Carries a device's network identity as a plain data contract, with each property serialized
 * under the camel-case name in its DataMember attribute.
 */
using OBROVIK.Utility.DomainModel.Device.Enums;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    /// <summary>
    /// Device identity fields used to build a certificate request.
    /// </summary>
    [DataContract(Name = "deviceCsrInfo")]
    public class DeviceCsrInfo
    {
        /// <summary>
        /// No format check is made, so any string, including null, is accepted.
        /// </summary>
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "macAddress")]
        public string MacAddress { get; set; }

        /// <summary>
        /// IPv4 and IPv6 domain names are held separately, and nothing here ties either one to
        /// IpAddress.
        /// </summary>
        [DataMember(Name = "ipv4DomainName")]
        public string Ipv4DomainName { get; set; }

        [DataMember(Name = "ipv6DomainName")]
        public string Ipv6DomainName { get; set; }
    }
}
