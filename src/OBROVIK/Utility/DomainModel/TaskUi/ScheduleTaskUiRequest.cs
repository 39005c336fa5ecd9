/*
 * Carries the contract a UI posts to schedule a task; the Convert extensions copy its scheduling
 * fields into a ScheduleTaskRequest.
 */
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskUi
{
    [DataContract(Name = "scheduleTaskUiRequest")]
    public class ScheduleTaskUiRequest
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Required cannot reject a non-nullable enum, so an omitted schedule arrives as 0, which
        /// Convert turns into TaskTrigger.Immediate.
        /// </summary>
        [DataMember(Name = "schedule")]
        [Required]
        public TaskTrigger Schedule { get; set; }

        [DataMember(Name = "retries")]
        public int Retries { get; set; }

        [DataMember(Name = "retryInterval")]
        public int RetryInterval { get; set; }

        [DataMember(Name = "scheduleTime")]
        public long ScheduleTime { get; set; }

        [DataMember(Name = "triggerDefinition")]
        public TriggerDefinition TriggerDefinition { get; set; }

        /// <summary>
        /// Read as "isNotificationOn" and copied to SendNotification by Convert.
        /// </summary>
        [DataMember(Name = "isNotificationOn")]
        public bool IsNotified { get; set; }

        /// <summary>
        /// ModifyTask, ReplicateDeviceId and TaskId are not copied by Convert.
        /// </summary>
        [DataMember(Name = "modifyTask")]
        public bool ModifyTask { get; set; }

        [DataMember(Name = "replicateDeviceId")]
        public string ReplicateDeviceId { get; set; }

        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "recurringTaskSettings")]
        public RecurringTaskSettings RecurringTaskSettings { get; set; }
    }
}
