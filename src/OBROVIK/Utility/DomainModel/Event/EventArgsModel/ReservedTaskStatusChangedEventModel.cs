/*
 * Serializable event payload reporting a reserved task's new status on one device, with all three
 * members marked Required for data annotation validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    [DataContract]
    public class ReservedTaskStatusChangedEventModel : ApplicationEventModel
    {
        [DataMember(Name = "reservedTaskId")]
        [Required]
        public string ReservedTaskId { get; set; }

        [DataMember(Name = "deviceId")]
        [Required]
        public string DeviceId { get; set; }

        [DataMember(Name = "status")]
        [Required]
        public Status NewStatus { get; set; }

        public enum Status
        {
            /// <summary>
            /// Unknown is the zero value, so an unset or missing status defaults to it.
            /// </summary>
            Unknown,
            Processing,
            Completed,
            Failed
        }
    }
}
