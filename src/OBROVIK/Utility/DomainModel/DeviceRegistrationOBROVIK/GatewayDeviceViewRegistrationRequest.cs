/*
 * Data-contract request that extends ScheduleTaskUiRequest with an integer view id and a
 * DeviceRegisterDefinition, in place of the device id list used by
 * GatewayDeviceRegistrationRequest.
 */
using OBROVIK.Utility.DomainModel.TaskUi;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK
{
    [DataContract(Name = "gatewayDeviceViewRegisterRequest")]
    public class GatewayDeviceViewRegistrationRequest : ScheduleTaskUiRequest
    {
        [DataMember(Name = "viewId")]
        public int ViewId { get; set; }
        
        [DataMember(Name = "deviceRegisterDefinition")]
        public DeviceRegisterDefinition DeviceRegisterDefinition { get; set; }             
    }
}
