/*
 * Pairs an operation type with its parameters as one unparsed string, serialized under the
 * contract name operation.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "operation")]
    public class Operation
    {
        [DataMember(Name = "type")]
        public OperationType Type { get; set; }

        [DataMember(Name = "parameters")]
        public string Parameters { get; set; }
    }
}
