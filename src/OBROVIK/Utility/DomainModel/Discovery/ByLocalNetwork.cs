using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Search of the local network over IPv4 and IPv6.
    /// </summary>
    [DataContract(Name = "byLocalNetwork")]
    public class ByLocalNetwork
    {
        [DataMember(Name = "useIPv4")]
        public bool UseIPv4 { get; set; }

        [DataMember(Name = "useIPv6")]
        public bool UseIPv6 { get; set; }
    }
}
