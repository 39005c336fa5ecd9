using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// What a discovery task searches, how it connects to the devices it finds and, when set, when
    /// it runs again by itself.
    /// </summary>
    [DataContract(Name = "discoveryDetails")]
    public class DiscoveryDetails
    {
        [DataMember(Name = "label")]
        public string Label { get; set; }

        [DataMember(Name = "byLocalNetwork")]
        public ByLocalNetwork ByLocalNetwork { get; set; }

        [DataMember(Name = "byAddresses")]
        public ByAddresses ByAddresses { get; set; }

        [DataMember(Name = "byRangesAddresses")]
        public ByRangesAddresses ByRangesAddresses { get; set; }

        [DataMember(Name = "byImportingAddresses")]
        public ByImportingAddresses ByImportingAddresses { get; set; }

        [DataMember(Name = "connectionParams")]
        public DeviceConnectionParams DeviceConnectionParams { get; set; }

        /// <summary>
        /// Null when the task runs once only.
        /// </summary>
        [DataMember(Name = "automaticDiscovery")]
        public AutomaticDiscovery AutomaticDiscovery { get; set; }
    }
}
