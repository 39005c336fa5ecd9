using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// When a discovery task runs again: on changes of the network configuration, or on a schedule.
    /// </summary>
    [DataContract(Name = "automaticDiscovery")]
    public class AutomaticDiscovery
    {
        [DataMember(Name = "onUpdatesToNetworkConfig")]
        public bool OnUpdatesToNetworkConfig { get; set; }

        [DataMember(Name = "schedule")]
        public AutomaticDiscoverySchedule Schedule { get; set; }
    }
}
