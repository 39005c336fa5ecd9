namespace OBROVIK.DataAccess.Data.AuditLog.Models
{
    /// <summary>
    /// Event type description.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Blank.
        /// </summary>
        Empty = 0,

        /// <summary>
        /// The start application.
        /// </summary>
        StartApplication = 100,

        /// <summary>
        /// The shutdown application.
        /// </summary>
        ShutdownApplication = 101,

        /// <summary>
        /// Edits the database connection information.
        /// </summary>
        EditDatabaseConnection = 102,

        /// <summary>
        /// Edits the SMTP connection information.
        /// </summary>
        EditSMTPConnection = 103,

        /// <summary>
        /// Edits the security settings.
        /// </summary>
        EditSecuritySettings = 104,

        /// <summary>
        /// Edits the smart polling settings.
        /// </summary>
        EditSmartPollingSettings = 105,

        /// <summary>
        /// Enables the data collection process.
        /// </summary>
        EnableDataCollection = 106,

        /// <summary>
        /// Disables the data collection process.
        /// </summary>
        DisableDataCollection = 107,

        /// <summary>
        /// Attaches the OBROVIK instance to OBROVIK server.
        /// </summary>
        AttachOBROVIKInstance = 108,

        /// <summary>
        /// Detaches the OBROVIK instance to OBROVIK server.
        /// </summary>
        DetachOBROVIKInstance = 109,

        /// <summary>
        ///Database Backup
        /// </summary>
        BackupDatabase = 110,

        /// <summary>
        /// Database Restore
        /// </summary>
        RestoreDatabase = 111,

        /// <summary>
        /// Database Backup Setting
        /// </summary>
        EditDatabaseBackupSetting = 112,

        /// <summary>
        /// Edits the SCEP settings.
        /// </summary>
        EditScepSettings = 113,

        /// <summary>
        /// New Self-Signed certificate.
        /// </summary>
        NewSelfSignedCertificate = 114,

        /// <summary>
        /// Connection to SCEP server tested.
        /// </summary>
        ScepServerConnectionTested = 115,

        /// <summary>
        /// Certificate enrolled.
        /// </summary>
        CertificateEnroll = 116,

        /// <summary>
        /// Certificate renewed.
        /// </summary>
        CertificateRenew = 117,

        /// <summary>
        /// All devices unenrolled.
        /// </summary>
        FullUnenroll = 118,

        /// <summary>
        /// Selected devices unenrolled.
        /// </summary>
        MultisetUnenroll = 119,

        /// <summary>
        /// The add user.
        /// </summary>
        AddUser = 200,

        /// <summary>
        /// The edit user.
        /// </summary>
        EditUser = 201,

        /// <summary>
        /// The delete user.
        /// </summary>
        DeleteUser = 202,

        /// <summary>
        /// The password reset.
        /// </summary>
        PasswordReset = 203,

        /// <summary>
        /// The user authentication.
        /// </summary>
        UserAuthentication = 204,

        /// <summary>
        /// The user logout.
        /// </summary>
        UserLogout = 205,

        /// <summary>
        /// The lock user.
        /// </summary>
        LockUser = 206,

        /// <summary>
        /// The unlock user.
        /// </summary>
        UnlockUser = 207,

        /// <summary>
        /// User changed its own password.
        /// </summary>
        ChangePassword = 208,

        /// <summary>
        /// The add device.
        /// </summary>
        AddDevice = 300,

        /// <summary>
        /// The delete device.
        /// </summary>
        DeleteDevice = 301,

        /// <summary>
        /// Restores device from device trash.
        /// </summary>
        RestoreDevice = 302,

        /// <summary>
        /// The add scan range.
        /// </summary>
        AddDiscoverySettings = 400,

        /// <summary>
        /// The edit scan range.
        /// </summary>
        EditDiscoverySettings = 401,

        /// <summary>
        /// The delete scan range.
        /// </summary>
        DeleteDiscoverySettings = 402,

        /// <summary>
        /// The Skipped Device by Subnet Mask Changes.
        /// </summary>
        DeviceIpAddressChanged = 403,

        /// <summary>
        /// Delete recent audit logs.
        /// </summary>
        DeleteAuditLogs = 500,

        /// <summary>
        /// Archive old audit logs to the csv file.
        /// </summary>
        ArchiveAuditLogs = 501,

        /// <summary>
        /// Exports the necessary audit logs to the selected csv file and delete them from the database.
        /// </summary>
        ExportAuditLogs = 502,

        /// <summary>
        /// Gateway registration.
        /// </summary>
        GatewayRegistration = 600,

        /// <summary>
        /// Device Registration.
        /// </summary>
        DeviceRegistration = 601,

        /// <summary>
        /// Proxy settings edit.
        /// </summary>
        ProxySettings = 602,

        /// <summary>
        /// The update application.
        /// </summary>
        ApplicationUpdate = 700,

        /// <summary>
        /// Hidden feature was activated.
        /// </summary>
        ActivateHiddenFeature = 800,
    }
}
