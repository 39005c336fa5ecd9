/*
 * Defines restart payloads: a schedule request extended with a required restart type, a wrapper
 * pairing that definition with a list of device ids, and task parameters carrying the type plus a
 * reserved task id. The first two use explicit lowercase wire names, so "restarttype" and
 * "deviceids" must be matched exactly by the payload, while RestartTaskParameters uses its
 * property names.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Restart.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskUi;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Restart
{
    [DataContract(Name = "restartDefinitions")]
    public sealed class RestartDefinitions : ScheduleTaskUiRequest
    {
        [DataMember(Name = "restarttype")]
        [Required]
        public RestartType RestartType { get; set; }
    }

    [DataContract(Name = "restartDevicesDefinitions")]
    public sealed class RestartDevicesDefinitions
    { 
        [DataMember(Name = "deviceids")]
        [Required]
        public List<string> DeviceIds { get; set; }

        [DataMember(Name = "restartDefinitions")]
        [Required]
        public RestartDefinitions RestartDefinitions { get; set; }
    }

    [DataContract]
    public class RestartTaskParameters : IHasReservedTask
    {
        [DataMember]
        public RestartType Type { get; set; }

        [DataMember]
        public string ReservedTaskId { get; set; }
    }
}
