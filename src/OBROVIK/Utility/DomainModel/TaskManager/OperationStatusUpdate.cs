/*
 * Carries a status change for one operation, along with status detail, result text and two opt-in
 * flags, and IsValid checks its id and status. OperationTarget separately pairs a target string
 * with its TargetType.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "operationStatusUpdate")]

    public class OperationStatusUpdate 
    {
        [DataMember(Name = "operationId")]
        public int OperationId { get; set; }

        [DataMember(Name = "operationKind")]
        public Enum.OperationKind OperationKind { get; set; }

        [DataMember(Name = "status")]
        public Enum.OperationStatus Status { get; set; }

        [DataMember(Name = "statusInfo")]
        public Enum.OperationStatusInfo StatusInfo { get; set; }

        [DataMember(Name = "result")]
        public string Result { get; set; } 

        [DataMember(Name = "ignoreRetry")]
        [DefaultValue(false)]  
        public bool IgnoreRetrySettings { get; set; }

        [DataMember(Name = "continueTargetExecutionChain")]
        [DefaultValue(false)]  
        public bool ContinueTargetExecutionChain { get; set; }

        public bool IsValid()
        {
            // Uses the same rule as the progress update, a non-negative id and a defined
            // OperationStatus; StatusInfo, OperationKind and Result are not checked, so a null
            // Result passes.
            return this.OperationId >= 0 && System.Enum.IsDefined(typeof(OperationStatus), this.Status);
        }
    }

    [DataContract(Name = "operationTarget")]

    public class OperationTarget
    {
        [DataMember(Name = "target")]
        public string Target { get; set; }

        [DataMember(Name = "targetType")]
        public TargetType TargetType { get; set; }
    }
}
