/*
 * Extends ScheduleTaskUiRequest with the registration settings for a scheduled registration task,
 * an integer task identifier and a modifyTask flag.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace OBROVIK.Utility.DomainModel.RegisterDevice
{
    [DataContract(Name = "scheduleTaskDeviceRegistrationRequest")]
    public class ScheduleTaskDeviceRegistrationRequest : ScheduleTaskUiRequest
    {
        [DataMember(Name = "registrationSettings")]
        public RegisterDevicesInfo RegistrationSettings { get; set; }

        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "modifyTask")]
        public bool ModifyTask { get; set; }
    }
}
