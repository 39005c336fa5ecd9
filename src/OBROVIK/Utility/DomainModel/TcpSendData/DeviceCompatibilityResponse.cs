/*
 * Wraps the compatibility results for a set of devices as an enumerable serialized under the key
 * deviceCompatibilities.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    [DataContract]
    public class DeviceCompatibilityResponse
    {
        [DataMember(Name = "deviceCompatibilities")]
        public IEnumerable<DeviceCompatibility> DeviceCompatibility { get; set; }
    }
}
