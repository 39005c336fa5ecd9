using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Event for newly discovered devices; the contract name differs from the class name.
    /// </summary>
    [DataContract(Name = "newDeviceDiscoveredEventModel")]
    public class DevicesDiscoveredEventModel : ApplicationEventModel
    {
        /// <summary>
        /// gets or set list of discovered deviceIds
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public List<string> DeviceIds { get; set; }
    }
}
