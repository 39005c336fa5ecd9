/*
 * Pairs a sequence of device identifiers with one RegisterDevicesInfo settings object. DeviceInfo
 * has no DataMember attribute, unlike DeviceIds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.RegisterDevice
{
    public class RegisterDeviceDefinition
    {
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get; set; }

        public RegisterDevicesInfo DeviceInfo { get; set; }
    }
}
