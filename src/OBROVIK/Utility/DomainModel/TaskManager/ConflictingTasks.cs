using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// The contract name "taskIdsRequest" is part of the wire format, so renaming the class does
    /// not change it.
    /// </summary>
    [DataContract(Name = "taskIdsRequest")]
    public class TaskIdsRequest
    {
        /// <summary>
        /// tasks identifiers
        /// </summary>
        [DataMember(Name = "taskIds")]
        public int[] TaskIds { get; set; }

        /// <summary>
        /// True when no identifier is negative, so an empty array passes and zero is accepted. A
        /// null TaskIds throws instead of returning false.
        /// </summary>
        public bool IsValid()
        {
            return !TaskIds.Any(a => a < 0);
        }
    }

    /// <summary>
    /// The contract name "conflictTasks" differs from the class name, and serialized output uses
    /// the contract name.
    /// </summary>
    [DataContract(Name = "conflictTasks")]
    public class ConflictingTasks
    {
        /// <summary>
        /// Task identifier
        /// </summary>
        [DataMember(Name = "taskId")]
        public int taskId { get; set; }

        ///<summary>
        /// task name
        /// </summary>
        [DataMember(Name = "taskName")]
        public string taskName { get; set; }

        /// <summary>
        /// customer request for execution time raw date
        /// </summary>
        [DataMember(Name = "createTime")]
        public long createTime { get; set; }

        /// <summary>
        /// scheduler estimated time to execute raw date
        /// </summary>
        [DataMember(Name = "scheduledTime")]
        public long? scheduledTime { get; set; }
        
        /// <summary>
        /// Nullable, so tasks without a trigger serialize a null here.
        /// </summary>
        [DataMember(Name = "triggerEvent")]
        public int? TriggerEvent { get; set; }

        /// <summary>
        /// customer login who created the task
        /// </summary>
        [DataMember(Name = "createdBy")]
        public string createdBy { get; set; }

        /// <summary>
        /// Configuration objects that are in conflict
        /// </summary>
        [DataMember(Name = "conflictTargets")]
        public IEnumerable<string> conflictTargets { get; set; }
        
        /// <summary>
        /// default group tasks that can be added only once even if it was added with job aggregation mode - Multi
        /// </summary>
        [DataMember(Name = "defaultGroup")]
        public bool defaultGroup { get; set; }

        /// <summary>
        /// The property is capitalized unlike its lowercase siblings, but the wire name stays
        /// "recurringTaskSettings".
        /// </summary>
        [DataMember(Name = "recurringTaskSettings")]
        public RecurringTaskSettings RecurringTaskSettings { get; set; }
    }

    /// <summary>
    /// Carries no DataContract attribute, so it is not serialized through the contract names used
    /// elsewhere in this file.
    /// </summary>
    public class ConflictingTaskType
    {
        public ConlictingTask Type { get; set; }

        public bool IsView { get; set; }
    }

    /// <summary>
    /// Not marked as a DataContract. Any serializer used on it sees the raw lowercase property
    /// names.
    /// </summary>
    public class CreateTrigger
    {
        public int? triggerTypeId { get; set; }

        public int? devicePropertyId { get; set; }
        
        /// <summary>
        /// A non-nullable int, unlike the other ids here, so an absent value defaults to zero.
        /// </summary>
        public int triggerSettings { get; set; }

        public TriggerSettingsParams triggerSettingData { get; set; }

        public string triggerValue { get; set; }
    }
}
