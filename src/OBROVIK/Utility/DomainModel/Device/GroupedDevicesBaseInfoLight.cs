/*
 * Pairs a group name with the DeviceBaseInfoLight entries in that group. It is serialized as
 * groupedDevices, and Devices stays null until it is assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.Device
{
    [DataContract(Name = "groupedDevices")]
    public class GroupedDevicesBaseInfoLight
    {
        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }

        [DataMember(Name = "devices")]
        public IEnumerable<DeviceBaseInfoLight> Devices { get; set; }

        public GroupedDevicesBaseInfoLight() { }

    }
}
