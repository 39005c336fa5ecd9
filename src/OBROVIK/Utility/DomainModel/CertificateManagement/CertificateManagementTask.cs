using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;


namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Certificate management model class
    /// </summary>
    [DataContract(Name = "certificateManagementTask")]
    public class CertificateManagementTask
    {
        /// <summary>
        /// Task name.
        /// </summary>
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; } = "Certificate Task";

        /// <summary>
        /// Indicates whether this is an existing task or a new one.
        /// If true, the model will be updated to the existing task. Alternatively, it will be a new task when the value is `false`.
        /// Task id will be ignored when the value is `false`.
        /// </summary>
        [DataMember(Name = "modifyTask")]
        [Required]
        public bool ModifyTask { get; set; }

        /// <summary>
        /// Get Task Id
        /// </summary>
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }
    }
}
