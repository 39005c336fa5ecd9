/*
 * Carries a progress report for one operation, with IsValid as the check on its contents.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "operationProgressUpdate")]
    public class OperationProgressUpdate
    {
        [DataMember(Name = "operationId")]
        public int OperationId { get; set; }

        [DataMember(Name = "operationKind")]
        public Enum.OperationKind OperationKind { get; set; }

        [DataMember(Name = "progress")]
        public Enum.OperationProgress Progress { get; set; }

        public bool IsValid()
        {
            // Passes for id 0 and above when Progress is a named OperationProgress member, so a
            // number outside the enum cast into it fails; OperationKind is not checked.
            return this.OperationId >= 0 && System.Enum.IsDefined(typeof(OperationProgress), this.Progress);
        }
    }
}
