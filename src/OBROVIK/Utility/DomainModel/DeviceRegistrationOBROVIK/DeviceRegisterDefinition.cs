/*
 * Declares a data-contract type named deviceRegisterDefinition that adds nothing to
 * ScheduleTaskUiRequest beyond an empty public constructor.
 */
using OBROVIK.Utility.DomainModel.TaskUi;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK
{
    [DataContract(Name = "deviceRegisterDefinition")]
    public class DeviceRegisterDefinition : ScheduleTaskUiRequest
    {
        public DeviceRegisterDefinition()
        {

        }
    }
}
