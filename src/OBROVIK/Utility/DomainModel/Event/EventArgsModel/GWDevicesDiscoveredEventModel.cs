using OBROVIK.Utility.DomainModel.Discovery.Enums;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Gateway discovery event; discovered devices are split by whether automatic device
    /// registration applied to them.
    /// </summary>
    [DataContract(Name = "gwDevicesDiscoveredEventModel")]
    public class GWDevicesDiscoveredEventModel : ApplicationEventModel
    {
        /// <summary>
        /// gets or set discovery type
        /// </summary>
        [DataMember(Name = "discoveryType")]
        public DiscoveryType DiscoveryType { get; set; }

        /// <summary>
        /// gets or set list of deviceIds discovered with automatic device registration
        /// </summary>
        [DataMember(Name = "autoDeviceRegistrationDeviceIds")]
        public List<string> AutoDeviceRegistrationDeviceIds { get; set; }

        /// <summary>
        /// gets or set list of other discovered deviceIds
        /// </summary>
        [DataMember(Name = "otherDeviceIds")]
        public List<string> OtherDeviceIds { get; set; }
    }
}
