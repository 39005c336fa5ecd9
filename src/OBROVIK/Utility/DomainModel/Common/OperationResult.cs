/*
 * Result of an operation: an execution status and an error message.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Common;

[DataContract(Name = "operationResult")]
public class OperationResult
{
    [DataMember(Name = "status")]
    public ExecutionStatus Status { get; set; }
    [DataMember(Name = "errorMessage")]
    public string ErrorMessage { get;set;}
}
