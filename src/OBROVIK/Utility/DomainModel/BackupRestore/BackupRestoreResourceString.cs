namespace OBROVIK.Utility.DomainModel.BackupRestore;

/// <summary>
/// Provides xkey ids for resources
/// </summary>
public class BackupRestoreResourceString
{
    /// <summary>
    /// Gets the invalid backup file name message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_IS_INVALID = "LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_IS_INVALID";

    /// <summary>
    /// Gets the invalid restore backup file type message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_FILE_TYPE_IS_INVALID = "LBL_BACKUP_RESTORE_FEATURE_FILE_TYPE_IS_INVALID";

    /// <summary>
    /// Gets the backup file not found message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_FILE_NOT_FOUND = "LBL_BACKUP_RESTORE_FEATURE_FILE_NOT_FOUND";

    /// <summary>
    /// Gets the backup file name isn't specified message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_IS_NOT_SPECIFIED = "LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_IS_NOT_SPECIFIED";

    /// <summary>
    /// Gets the backup file names aren't specified for delete message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_FILE_NAMES_ARE_NOT_SPECIFIED_FOR_DELETE = "LBL_BACKUP_RESTORE_FEATURE_FILE_NAMES_ARE_NOT_SPECIFIED_FOR_DELETE";

    /// <summary>
    /// Gets the invalid backup package file message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_INVALID_PACKAGE_FILE = "LBL_BACKUP_RESTORE_FEATURE_INVALID_PACKAGE_FILE";

    /// <summary>
    /// Gets the backup folder invalid path message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_INVALID_PATH = "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_INVALID_PATH";

    /// <summary>
    /// Gets the backup folder isn't found message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND = "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND";

    /// <summary>
    /// Gets the backup folder access denied message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED = "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED";

    /// <summary>
    /// Gets the backup file name contains invalid characters message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_INVALID_CHARACTERS = "LBL_BACKUP_RESTORE_FEATURE_FILE_NAME_INVALID_CHARACTERS";

    /// <summary>
    /// Gets the uploaded file cannot be imported. Expected MSSQL backup file but the uploaded file is FireBird backup file. message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_UPLOADED_MSSQL_EXPECTED_FB = "LBL_BACKUP_RESTORE_FEATURE_UPLOADED_MSSQL_EXPECTED_FB";

    /// <summary>
    /// Gets the uploaded file cannot be imported. Unexpected FireBird backup file but the uploaded file is MSSQL backup file. message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_UPLOADED_FB_EXPECTED_MSSQL = "LBL_BACKUP_RESTORE_FEATURE_UPLOADED_FB_EXPECTED_MSSQL";

    /// <summary>
    /// File already exist. Either delete the existing file or rename the uploaded file. message.
    /// </summary>
    public const string LBL_BACKUP_RESTORE_FEATURE_FILE_ALREADY_EXIST = "LBL_BACKUP_RESTORE_FEATURE_FILE_ALREADY_EXIST";
}
