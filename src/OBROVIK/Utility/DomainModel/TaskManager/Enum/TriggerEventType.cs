/*
 * Lists the events that can trigger a task, and the settings for how often a trigger fires. Most
 * events carry a localization key for their display text.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    public enum TriggerEventType
    {
        [LocalizationKey("str_opt_empty-event")]
        EmptyEvent,
        [LocalizationKey("str_opt_devices-discovered")]
        DevicesDiscovered,
        [LocalizationKey("str_opt_devices-deleted")]
        DevicesDeleted,
        [LocalizationKey("str_opt_obrovik-started")]
        OBROVIKStarted,
        [LocalizationKey("str_opt_session-begin")]
        OBROVIKUserSessionBegin,

        /// <summary>
        /// The numbering jumps from 4 to 7, so 5 and 6 name no event. Later members count on from
        /// 7; for example, AlertResolved is 14.
        /// </summary>
        [LocalizationKey("str_opt_toner-level")]
        TonerLevelChanged = 7,
        [LocalizationKey("str_opt_counter-changed")]
        CounterChanged,
        [LocalizationKey("str_opt_device-property-changed")]
        DevciePropertyChanged,
        [LocalizationKey("str_opt_device-setting-changes")]
        DeviceSettingChanged,
        [LocalizationKey("str_opt_fw-changed")]
        FwVersionValueChanged,
        [LocalizationKey("str_opt_hypas-changed")]
        HyPASVersionValueChanged,
        [LocalizationKey("str_opt_alert-detected")]
        AlertDetected,
        [LocalizationKey("str_opt_alert-resolved")]
        AlertResolved,
        /// <summary>
        /// The members from here to CertificateDeleted have no localization key and take the values
        /// 15 to 19.
        /// </summary>
        StatusChanged,
        StatusResolved,
        TonerEmptyRemainingDays,
        CertificateExpiration,
        CertificateDeleted,
        [LocalizationKey("str_opt_account-counter-exceeds")]
        AccountCounterExceeds,

        /// <summary>
        /// The rule manager's name for the discovery of new devices.
        /// </summary>
        DeviceAdded = DevicesDiscovered
    }

    /// <summary>
    /// Starts at 1, so a zero value names no setting. PeriodOfTime is 4.
    /// </summary>
    public enum TriggerSettings
    {
        OnEveryOccurrence = 1,
        NumberOfOccurrances,
        RemainsUnresolvedFor,
        PeriodOfTime,

        /// <summary>
        /// The rule manager's names for the same settings.
        /// </summary>
        All = OnEveryOccurrence,
        /// <summary>
        /// The aliases share numbers, so the value 1 may turn into text as any of its three names.
        /// </summary>
        EveryTime = OnEveryOccurrence,
        AfterEveryXtimesEveryDay = NumberOfOccurrances,
        AfterEveryYHoursEveryDay = RemainsUnresolvedFor
    }
}
