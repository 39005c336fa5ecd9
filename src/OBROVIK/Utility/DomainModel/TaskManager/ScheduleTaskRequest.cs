using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System;
using System.Runtime.Serialization;
using System.Text;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{

    /// <summary>
    /// Represents request to schedule a task.
    /// </summary>
    [DataContract(Name = "scheduleTaskRequest")]
    public class ScheduleTaskRequest
    {
        /// <summary>
        /// Gets or sets the task name.
        /// </summary>
        [DataMember(Name = "taskName")]
        public String TaskName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [DataMember(Name = "description")]
        public String Description { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the job is persistent.
        /// </summary>
        [DataMember(Name = "persistent")]
        [Required]
        public Boolean Persistent { get; set; }

        /// <summary>
        /// Gets or sets the scheduling type.
        /// </summary>
        [DataMember(Name = "schedule")]
        [Required]
        public TaskTrigger Schedule { get; set; }

        /// <summary>
        /// Gets or sets the device ids.
        /// </summary>
        [DataMember(Name = "targets")]
        public List<OperationTarget> Targets { get; set; }

        /// <summary>
        /// Gets or sets the retries.
        /// </summary>
        [DataMember(Name = "retries")]
        public Int32 Retries { get; set; }

        /// <summary>
        /// Gets or sets the retry interval.
        /// </summary>
        [DataMember(Name = "retryInterval")]
        public Int32 RetryInterval { get; set; }

        /// <summary>
        /// Gets or sets the operations.
        /// </summary>
        [DataMember(Name = "operations")]
        [Required]
        public List<Operation> Operations { get; set; }

        /// <summary>
        /// Gets or sets the job start time.
        /// </summary>
        [DataMember(Name = "scheduleTime")]
        public long ScheduleTime { get; set; }

        /// <summary>
        /// Gets or sets the job date range.
        /// </summary>
        [DataMember(Name = "triggerDefinition")] 
        public TriggerDefinition TriggerDefinition { get; set; }

        /// <summary>
        /// Gets or sets the task type.
        /// </summary>
        [DataMember(Name = "taskType")] 
        public TaskType TaskType { get; set; }

        /// <summary>
        /// Gets or sets the notification type.
        /// </summary>
        [DataMember(Name = "isNotificationOn")]
        public Boolean SendNotification { get; set; }

        /// <summary>
        /// Gets or sets the recurring task settings. 
        /// </summary>
        [DataMember(Name = "recurringTaskSettings")]
        public RecurringTaskSettings RecurringTaskSettings { get; set; }

        /// <summary>
        /// Gets or sets the task isEnabled.
        /// </summary>
        [DefaultValue(true)]
        [DataMember(Name = "isEnabled")]
        public Boolean IsEnabled { get; set; } = true;

        /// <summary>
        /// defines the name/identifier of user that is trying to schedule the task from rest api.
        /// </summary>
        [DataMember(Name = "createdBy")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Checks only the fields the scheduler cannot default. An empty TaskName passes; only null
        /// fails. Retries and RetryInterval of zero are accepted; only negative values are
        /// rejected. Required attributes are not evaluated here.
        /// </summary>
        public Boolean IsValid()
        {
            if ((this.TaskName == null) || (this.Retries < 0) || (this.RetryInterval < 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Writes a one-line summary for logging. Targets, Operations, retry values, times,
            // settings and CreatedBy are left out, so list contents never show up in log output.
            var output = new StringBuilder();
            output.AppendFormat(" Task name: {0},", this.TaskName);
            output.AppendFormat(" Description: {0},", this.Description);
            output.AppendFormat(" Persistent: {0},", this.Persistent);
            output.AppendFormat(" Schedule: {0},", this.Schedule);
            output.AppendFormat(" TaskType: {0},", this.TaskType);
            output.AppendFormat(" SendNotification: {0},", this.SendNotification);
            output.AppendFormat(" IsEnabled: {0},", this.IsEnabled);
            // The last entry has no trailing comma, so new fields should be appended before this
            // line. A null TriggerDefinition is written as empty text.
            output.AppendFormat(" TriggerDefinition: {0}", this.TriggerDefinition);                        
            return output.ToString();
        }

        /// <summary>
        /// Only triggered schedules are restricted; every other TaskTrigger value is reported as
        /// supported.
        /// </summary>
        public Boolean IsTriggerSupported()
        {
            if (Schedule == TaskTrigger.Trigerred)
            {
                // TriggerDefinition must be set when Schedule is Trigerred, because it is read
                // here without a null check.
                TriggerEventType triggerType = TriggerDefinition.TriggerEvent;

                // A triggered task is supported if any one of these holds: its setting is
                // OnEveryOccurrence, or its event is AlertDetected or StatusChanged. It is
                // rejected only when all three fail, for example a StatusChanged event passes with
                // any setting.
                if ((TriggerDefinition.TriggerSetting != TriggerSettings.OnEveryOccurrence) && (triggerType != TriggerEventType.AlertDetected) && (triggerType != TriggerEventType.StatusChanged))
                    return false;
            }
            return true;
        }
    }
}
