/*
 * Request to schedule a restore of the named backup file under a given restore id.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.BackupRestore;

[DataContract(Name = "scheduleRestoreTaskRequest")]
public class ScheduleRestoreTaskRequest
{
    [DataMember(Name = "fileName")]
    public string FileName { get; set; }

    [DataMember(Name = "restoreId")]
    public string RestoreId { get; set; }
}
