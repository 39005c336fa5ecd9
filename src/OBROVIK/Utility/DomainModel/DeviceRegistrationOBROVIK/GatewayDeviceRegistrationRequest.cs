/*
 * Data-contract request that pairs a list of device id strings with one DeviceRegisterDefinition,
 * serialized under the names deviceIds and deviceRegisterDefinition.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK
{
    [DataContract(Name = "gatewayDeviceRegisterRequest")]
    public class GatewayDeviceRegistrationRequest
    {
        [DataMember(Name = "deviceIds")]
        public List<string> DeviceIds { get; set; } 
        
        [DataMember(Name = "deviceRegisterDefinition")]
        public DeviceRegisterDefinition DeviceRegisterDefinition { get; set; }
    }
}
