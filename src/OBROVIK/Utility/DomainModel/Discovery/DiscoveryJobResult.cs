using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Discovery.Enums;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// What the discovery of one address found, as a discovery operation reports it.
    /// </summary>
    [DataContract(Name = "discoveryJobResult")]
    public class DiscoveryJobResult
    {
        [DataMember(Name = "deviceIp")]
        public string DeviceIp { get; set; }

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "jobResult")]
        public DiscoveryResultType JobResult { get; set; }

        [DataMember(Name = "jobDetails")]
        public string JobDetails { get; set; }
    }
}
