/*
 * Numbers audit event kinds in blocks of a hundred per area: system 1xx, account 2xx, device 3xx,
 * discovery 4xx, audit log 5xx, registration and proxy 6xx, update 7xx and hidden feature 800. The
 * trailing names are aliases holding the same values, so at run time they compare equal to their
 * targets and cannot be told apart. Because of these duplicates, ToString on such a value may
 * return either name.
 */
namespace OBROVIK.Utility.AuditLogCore.Model
{
    public enum AuditEventType
    {
        Empty = 0,

        // system event
        StartApplication = 100,
        ShutdownApplication = 101,
        EditDatabaseConnection = 102,
        EditSMTPConnection = 103,
        EditSecuritySettings = 104,
        EditSmartPollingSettings = 105,
        EnableDataCollection = 106,
        DisableDataCollection = 107,
        AttachOBROVIKInstance = 108,
        DetachOBROVIKInstance = 109,
        BackupDatabase = 110,
        RestoreDatabase = 111,
        EditDatabaseBackupSetting = 112,
        EditScepSettings = 113,
        NewSelfSignedCertificate = 114,
        ScepServerConnectionTested = 115,
        CertificateEnroll = 116,
        CertificateRenew = 117,
        FullUnenroll = 118,
        MultisetUnenroll = 119,

        // account event
        AddUser = 200,
        EditUser = 201,
        DeleteUser = 202,
        PasswordReset = 203,
        UserAuthentication = 204,
        UserLogout = 205,
        LockUser = 206,
        UnlockUser = 207,
        ChangePassword = 208,

        // device event
        AddDevice = 300,
        DeleteDevice = 301,
        RestoreDevice = 302,

        // discovery profile event
        AddDiscoverySettings = 400,
        EditDiscoverySettings = 401,
        DeleteDiscoverySettings = 402,
        DeviceIpAddressChanged = 403,

        // audit log event
        DeleteAuditLogs = 500,
        ArchiveAuditLogs = 501,
        ExportAuditLogs = 502,

        // device registration
        GatewayRegistration = 600,
        DeviceRegistration = 601,

        // proxy events
        ProxySettings = 602,

        // application update
        ApplicationUpdate = 700,

        // activate hidden feature
        ActivateHiddenFeature = 800,

        // other spellings, as the discovery and polling managers name the events above
        TaskManager_SaveTaskTemplateSuccess = AddDiscoverySettings,
        /// <summary>
        /// Aliases have no value of their own. A switch that lists an alias next to its target gets
        /// a duplicate case label compile error.
        /// </summary>
        TaskManager_UpdateTaskTemplate = EditDiscoverySettings,
        TaskManager_DeleteTaskTemplate = DeleteDiscoverySettings,
        /// <summary>
        /// Equal to AddDevice, so DescriptionStrings formats it with the single-placeholder
        /// AddDevice case.
        /// </summary>
        Discovery_DeviceDiscovered = AddDevice,
        DevicePollingSettingsChanged = EditSmartPollingSettings,
        ErrorDeviceDelete = DeleteDevice,
        ErrorDeviceRestore = RestoreDevice,
        // The registration workers' names: direct and gateway registration.
        DeviceRegister = DeviceRegistration,
        /// <summary>
        /// The names cross over: RegisterDevice maps to GatewayRegistration, while DeviceRegister
        /// maps to DeviceRegistration.
        /// </summary>
        RegisterDevice = GatewayRegistration,
    }
}
