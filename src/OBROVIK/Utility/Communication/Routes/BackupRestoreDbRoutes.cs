/*
 * Holds backup-restore-service route constants only, with no URL helpers. BackupFile and
 * DownloadFile contain a {fileName} placeholder, so with "a.bak" in its place DownloadFile reads
 * "backups/a.bak/download".
 */
using System;

namespace OBROVIK.Utility.Communication.Routes
{
    public class BackupRestoreDbRoutes
    {
        public const string Type = "backup-restore-service";
        public const string BackupFiles = "backups";
        public const string BackupFile = "backups/{fileName}";
        public const string UploadFile = "backups/upload";
        public const string DownloadFile = "backups/{fileName}/download";
        public const string BackupTask = "task/backup";
        public const string RestoreTask = "task/restore";
        public const string BackupPath = "config/backup-path";
        public const string Settings = "config";
        public const string GetRestoreResult = "task/restore/result";
        public const string IsSupported = "is-supported";
    }
}
