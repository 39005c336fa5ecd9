/*
 * Event payload listing device ids as strings; the contract name newDeviceDiscoveredEventModel
 * differs from the class name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Trigger
{
    [DataContract( Name = "newDeviceDiscoveredEventModel" )]
    public class DevicesDiscoveredEventModel
    {
        /// <summary>
        /// List of device ids
        /// </summary>
        [DataMember( Name = "deviceIds" )]
        public List<string> DeviceIds { get; set; }
    }
}
