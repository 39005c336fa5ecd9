using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Represents the task list result.
    /// </summary>
    [DataContract(Name = "taskListResults")]
    public class TaskListResult
    {
        /// <summary>
        /// Gets or sets the task identifier.
        /// </summary>
        [DataMember(Name = "taskId")]
        [Required]
        public int TaskId { get; set; }

        /// <summary>
        /// Gets or sets the task name.
        /// </summary>
        [DataMember(Name = "taskName")]
        [Required]
        public string TaskName { get; set; }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        [DataMember(Name = "createdBy")]
        [Required]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the <seealso cref="TaskStatus"/> status id.
        /// </summary>
        [DataMember(Name = "statusId")]
        [Required]
        public int? StatusId { get; set; }

        /// <summary>
        /// Gets or sets the JSON definition.
        /// </summary>
        [DataMember(Name = "jsonDefinitions")]
        [Required]
        public string JsonDefinitions { get; set; }

        /// <summary>
        /// Gets or sets the create time.
        /// </summary>
        [DataMember(Name = "createTime")]
        [Required]
        public long CreateTime { get; set; }

        /// <summary>
        /// Gets or sets the scheduled time.
        /// </summary>
        [DataMember(Name = "scheduledTime")]
        [Required]
        public long? ScheduledTime { get; set; }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        [DataMember(Name = "startTime")]
        [Required]
        public long? StartTime { get; set; }

        /// <summary>
        /// Gets or sets the finish time.
        /// </summary>        
        [DataMember(Name = "finishTime")]
        [Required]
        public long? FinishTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        [DataMember(Name = "isEnabled")]
        [Required]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the device ids.
        /// </summary>
        [DataMember(Name = "deviceIds")]
        [Required]
        public IEnumerable<string> deviceIds { get; set; }

        /// <summary>
        /// Gets or sets the percentage done.
        /// </summary>
        [DataMember(Name = "percentDone")]
        public int PercentageDone { get; set; }

        /// <summary>
        /// Gets or sets the time remaining.
        /// </summary>
        [DataMember(Name = "timeRemaining")]
        public long TimeNeeded { get; set; }

        /// <summary>
        /// gets or sets the value indicating whether the task is persistent.
        /// </summary>
        [DataMember(Name = "isPersistent")]
        public bool IsPersistent { get; set; }

        /// <summary>
        /// Gets or sets the task type.
        /// </summary>
        [DataMember(Name = "taskType")]
        public TaskType TaskType { get; set; }

        /// <summary>
        /// Gets or sets the task target device ids.
        /// </summary>
        [DataMember(Name = "targets")]
        public List<OperationTarget> Targets { get; set; }

        /// <summary>
        /// Gets or sets the target type info.
        /// </summary>
        [DataMember(Name = "targetTypeInfo")] 
        public TargetTypeInfo TargetTypeInfo { get; set; }

        /// <summary>
        /// Gets or sets the view name.
        /// </summary>
        [DataMember(Name = "viewName")]
        public string ViewName { get; set; }

        /// <summary>
        /// Gets or sets the trigger event details. Trigger based task will have trigger event id properly set.
        /// </summary>
        [DataMember(Name = "triggerEvent")]
        public int? TriggerEvent { get; set; }

        /// <summary>
        /// Gets or sets the notification type.
        /// </summary>
        [DataMember(Name = "isNotificationOn")]
        public bool SendNotification { get; set; }

        /// <summary>
        /// Gets or sets the tasks description.
        /// </summary>
        [DataMember(Name = "description")]
        public string TaskDescription { get; set; }

        /// <summary>
        /// Gets or sets the retry checks performed.
        /// </summary>
        [DataMember(Name = "retryCheck")]
        public int RetryCheck { get; set; }

        /// <summary>
        /// Gets or sets the recurring task settings.
        /// </summary>
        [DataMember(Name = "recurringTaskSettings")]
        public RecurringTaskSettings RecurringTaskSettings { get; set; }

    }
}
