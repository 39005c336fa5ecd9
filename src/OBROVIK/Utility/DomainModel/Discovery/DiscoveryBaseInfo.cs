using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// A saved discovery task as listed: its label, the name of its job and its schedule (null when
    /// it runs only on demand).
    /// </summary>
    [DataContract(Name = "discoveryBaseInfo")]
    public class DiscoveryBaseInfo
    {
        [DataMember(Name = "label")]
        public string Label { get; set; }

        [DataMember(Name = "jobName")]
        public string JobName { get; set; }

        [DataMember(Name = "schedule")]
        public AutomaticDiscoverySchedule Schedule { get; set; }
    }
}
