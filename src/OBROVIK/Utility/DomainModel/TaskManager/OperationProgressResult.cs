/*
 * Gathers a task's overall progress into one serializable result: name, status id, device count,
 * percent done, remaining time and creator. It also nests per-device progress, per-type progress,
 * device statuses and recurrence settings. Times are plain long values, and all are nullable
 * except DateCreated.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "operationProgressResult")]
    public class OperationProgressResult
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "taskStatusId")]
        public int? TaskStatusId { get; set; }

        [DataMember(Name = "deviceCount")]
        public int DeviceCount { get; set; }

        /// <summary>
        /// The wire name is "percentDone" although the property is spelled PecentageDone, so
        /// renaming the property leaves the payload key unchanged while editing Name changes it.
        /// </summary>
        [DataMember(Name = "percentDone")]
        public int PecentageDone { get; set; }

        /// <summary>
        /// Sent under the key "timeRemaining", not under the property's name.
        /// </summary>
        [DataMember(Name = "timeRemaining")]
        public long TimeNeeded { get; set; }

        [DataMember(Name = "deviceProgress")]
        public IEnumerable<DeviceOperationProgress> DeviceProgress { get; set; }

        /// <summary>
        /// Sent under the key "progressByType" as a sequence of OperationProgressAndEstTime
        /// entries, each of which omits its Status when serialized.
        /// </summary>
        [DataMember(Name = "progressByType")]
        public IEnumerable<OperationProgressAndEstTime> OperationCumulativeProgress { get; set; }

        [DataMember(Name = "createdBy")]
        public string CreatedBy { get; set; }

        [DataMember(Name = "startTime")]
        public long? StartTime { get; set; }

        [DataMember(Name = "endTime")]
        public long? EndTime { get; set; }

        [DataMember(Name = "dateCreated")]
        public long DateCreated { get; set; }

        [DataMember(Name = "viewName")]
        public string ViewName { get; set; }

        [DataMember(Name = "scheduledTime")]
        public long? ScheduledTime { get; set; }

        [DataMember(Name = "triggerEvent")]
        public int? TriggerEvent { get; set; }
               
        [DataMember(Name = "taskDeviceStatus")]
        public IEnumerable<TaskDeviceStatus> TaskDeviceStatus { get; set; }

        [DataMember(Name = "recurringTaskSettings")]
        public RecurringTaskSettings RecurringTaskSettings { get; set; }
    }
}
