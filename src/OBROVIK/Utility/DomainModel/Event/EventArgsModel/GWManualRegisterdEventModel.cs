using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Gateway manual registration event; ids are split by the mode they were registered in.
    /// </summary>
    [DataContract(Name = "gwManualRegisterdEventModel")]
    public class GWManualRegisterdEventModel : ApplicationEventModel
    {
        /// <summary>
        /// gets or set list of deviceIds registered as legacy devices
        /// </summary>
        [DataMember(Name = "deviceIdsRegisteredAsLegacy")]
        public List<string> DeviceIdsRegisteredAsLegacy { get; set; }

        /// <summary>
        /// gets or set list of deviceIds registered as DA devices
        /// </summary>
        [DataMember(Name = "deviceIdsRegisteredAsDa")]
        public List<string> DeviceIdsRegisteredAsDa { get; set; }
    }
}
