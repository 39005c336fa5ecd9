/*
 * Carries a restore job's state between the parts that run it. It holds the source and target
 * files, the data folder, launch and success flags, a status object and a free-text description.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.BackupRestore;

[DataContract(Name = "restoreJobSettings")]
public class RestoreJobSettings
{
    // backup/restore file
    [DataMember(Name = "sourceFile")]
    public string SourceFile { get; set; }
        
    // remote path for save result job
    [DataMember(Name = "targetFile")]
    public string TargetFile { get; set; }

    /// <summary>
    /// The property is UserDataDir, but it is written and read under the key "targetDir".
    /// </summary>
    [DataMember(Name = "targetDir")]
    public string UserDataDir { get; set; }

    [DataMember(Name = "isRestoreLaunched")]
    public bool IsRestoreLaunched { get; set; }

    /// <summary>
    /// This flag is read apart from IsRestoreLaunched, so a job that never launched also reads as
    /// not successful.
    /// </summary>
    [DataMember(Name = "isRestoreSuccessful")]
    public bool IsRestoreSuccessful { get; set; }

    [DataMember(Name = "operationStatusInfo")]
    public OperationStatusInfo OperationStatusInfo { get; set; }

    [DataMember(Name = "description")]
    public string Description { get; set; }
}
