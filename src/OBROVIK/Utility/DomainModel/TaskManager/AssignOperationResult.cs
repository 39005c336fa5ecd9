/*
 * Serializable record of one operation: its numeric id, its kind and type, a parameters string and
 * the OperationTarget it applies to.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "assignOperationResult")]
    public class AssignOperationResult
    {
        [DataMember(Name = "operationId")]
        public int OperationId { get; set; }

        [DataMember(Name = "operationKind")]
        public OperationKind OperationKind { get; set; }

        [DataMember(Name = "type")]
        public OperationType Type { get; set; }

        /// <summary>
        /// Parameters is kept as an unparsed string, as in Operation.
        /// </summary>
        [DataMember(Name = "parameters")]
        public string Parameters { get; set; }

        [DataMember(Name = "target")]
        public OperationTarget Target { get; set; }
    }
}
