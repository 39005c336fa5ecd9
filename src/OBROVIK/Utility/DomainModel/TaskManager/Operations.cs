/*
 * Holds one operation's reported outcome, with every member marked Required, and separately pairs
 * a task id with an operation count.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "operationResult")]
    public class OperationResult 
    {

        /// <summary>
        /// Required only acts when a DataAnnotations validator runs, and on int and enum members it
        /// always passes because they cannot be null. ResultJson is therefore the only member that
        /// can fail it, when it is null or an empty string.
        /// </summary>
        [DataMember(Name = "operationId")]
        [Required]
        public int OperationId { get; set; }

        [DataMember(Name = "operationType")]
        [Required]
        public Service.OperationType OperationType { get; set; }

        [DataMember(Name = "progress")]
        [Required]
        public Enum.OperationProgress Progress { get; set; }

        [DataMember(Name = "status")]
        [Required]
        public Enum.OperationStatus Status { get; set; }


        [DataMember(Name = "statusInfo")]
        [Required]
        public Enum.OperationStatusInfo StatusInfo { get; set; }

        [DataMember(Name = "retriesAttempted")]
        [Required]
        public int RetriesAttempted { get; set; }

        [DataMember(Name = "resultJson")]
        [Required]
        public String ResultJson { get; set; }

    }

    public class OperationsCount
    {
        public int OperationCount { get; set; }
        public int taskId { get; set; }
    }
}
