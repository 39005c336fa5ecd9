/*
 * Outcome of a restore operation. It gives a success flag, a text description and the status
 * object also used by RestoreJobSettings.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.BackupRestore;

[DataContract(Name = "restoreOperationResult")]
public class RestoreOperationResult
{
    [DataMember(Name = "isSuccess")]
    public bool IsSuccess { get; set; }

    [DataMember(Name = "description")]
    public string Description { get; set; }

    [DataMember(Name = "operationStatusInfo")]
    public OperationStatusInfo OperationStatusInfo { get; set; }
}
