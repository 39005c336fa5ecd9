using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{

    /// <summary>
    /// Represents the task details result.
    /// </summary>
    [DataContract(Name = "taskDetailsResult")]
    public class TaskDetailsResult
    {
        /// <summary>
        /// Gets or sets the task details.
        /// </summary>
        [DataMember(Name = "taskDetails")]
        [Required]
        public TaskListResult TaskDetails { get; set; }

        /// <summary>
        /// Gets or sets the device operations details.
        /// </summary>
        [DataMember(Name = "deviceOperations")]
        [Required]
        public IEnumerable<DeviceOperationsDetails> DeviceOperations { get; set; }
    }
}
