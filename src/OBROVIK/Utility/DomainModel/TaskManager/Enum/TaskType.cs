using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Values are implicit and positional; new members belong at the end so that stored numbers
    /// keep their meaning.
    /// </summary>
    public enum TaskType
    {
        [LocalizationKey("str_lbl_address-book")]
        AddressBook,
        /// <summary>
        /// This shares its key with nothing else but reads as a generic label, not the member name.
        /// </summary>
        [LocalizationKey("str_lbl_multiple")]
        AutomaticConfiguration,
        [LocalizationKey("str_lbl_restart-devices")]
        DeviceRestart,
        [LocalizationKey("OPT-TASK_LIST_SEARCH-OperationType-COLUMN-DeviceSettings")]
        DeviceSettings,
        [LocalizationKey("str_lbl_Device-Discovery")]
        Discovery,
        [LocalizationKey("str_lbl_firmware-upgrade")]
        FirmwareUpgrade,
        [LocalizationKey("str_lbl_hypas-management")]
        HyPAS,
        /// <summary>
        /// NotAvailable and Other share one key, so both show the same text.
        /// </summary>
        [LocalizationKey("str_lbl_other")]
        NotAvailable,
        [LocalizationKey("str_lbl_notifications")]
        Notifications,
        [LocalizationKey("str_lbl_other")]
        Other,
        [LocalizationKey("str_lbl_optional-functions")]
        OptionalFunctions,
        [LocalizationKey("str_lbl_certificates")]
        Certificate,
        [LocalizationKey("str_lbl_reports")]
        Reports,
        [LocalizationKey("str_lbl_DORDALIX-registration")]
        RegisterDevice,
        /// <summary>
        /// RegisterDevice and UnregisterDevice share a key and cannot be told apart by label.
        /// </summary>
        [LocalizationKey("str_lbl_DORDALIX-registration")]
        UnregisterDevice,
        [LocalizationKey("str_lbl_panel-note")]
        PanelNote,
        [LocalizationKey("str_lbl_suboperation_importkna")]
        ImportKna,
        [LocalizationKey("str_lbl_document-box")]
        DocumentBox,
        [LocalizationKey("str_lbl_users")]
        DeviceUser,
        [LocalizationKey("str_lbl_send-data")]
        SendData,
        [LocalizationKey("str_lbl_post-gwlogs")]
        PostGWLogs,
        [LocalizationKey("str_lbl_polling-task-type")]
        Polling,
        [LocalizationKey("str_lbl_scep-import")]
        SCEPImport,
        /// <summary>
        /// These two members have no LocalizationKey, so lookups by attribute find nothing for
        /// them.
        /// </summary>
        BackupRestoreDatabase,
        RemoteServicesSettings,
        /// <summary>
        /// Shares its key with SendData.
        /// </summary>
        [LocalizationKey("str_lbl_send-data")]
        KslpLicenseInfo,
        [LocalizationKey("str_lbl_device-list")]
        DeviceList,
        [LocalizationKey("str_lbl_cloud-access")]
        CloudAccess,
        [LocalizationKey("str_lbl_accounting")]
        JobAccounting,
        [LocalizationKey("str_lbl_media-catalog")]
        MediaCatalog,
        [LocalizationKey("str_lbl_departmental_address-book")]
        AddressBookIndividual,
        [LocalizationKey("str_lbl_job_log")]
        Job,
        [LocalizationKey("str_lbl_firmware-upgrade")]
        FirmwareDownload,
        /// <summary>
        /// A task run once on request (the main service's firmware upgrade).
        /// </summary>
        [LocalizationKey("str_lbl_firmware-upgrade")]
        OnDemand,

        /// <summary>
        /// The rule manager's name for the automatic configuration tasks its rules create.
        /// </summary>
        Persistent = AutomaticConfiguration,
        // Names the device settings service gives its settings and message board tasks.
        Addon = DeviceSettings,
        SendMessage = PanelNote,
        ModifyMessageBoard = PanelNote,
        /// <summary>
        /// The device registration service's tasks of operations that the user composes, shown as the
        /// task type of their one operation.
        /// </summary>
        DatabaseTask = AutomaticConfiguration,
        DeviceOperation = FirmwareUpgrade,
    }
}
