/*
 * Holds where backups are stored and the setting keys used to look that location up. GetDefault
 * builds a fallback path from the drive of the running assembly, so the default follows the
 * install drive.
 */
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.BackupRestore;

[DataContract(Name = "backupConfiguration")]
public class BackupConfiguration
{
    public const string BackupConfigurationKey = "BackupConfiguration";
    public const string BackupConfigurationPathKey = "BackupConfigurationPath";

    [DataMember(Name = "backupPath")]
    public string BackupPath { get; set; }

    /// <summary>
    /// The result depends on where the assembly is loaded from at run time, so two installs on
    /// different drives get different defaults.
    /// </summary>
    public static BackupConfiguration GetDefault()
    {
        // Takes the drive root of the executing assembly's folder, e.g. an assembly in C:\app\bin
        // gives C:\obrovik_backup_storage.
        string defaultBackupFolder = Path.Combine(Path.GetPathRoot(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)), "obrovik_backup_storage");
        var configuration = new BackupConfiguration()
        {
            BackupPath = defaultBackupFolder
        };
        return configuration;
    }
}
