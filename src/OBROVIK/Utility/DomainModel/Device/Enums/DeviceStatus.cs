using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Starts at 1, so a default 0 is not a defined status.
    /// </summary>
    public enum DeviceStatus
    {
        [LocalizationKey("str_lbl_PaperJam")]
        PaperJam = 1,
        [LocalizationKey("str_lbl_CoverOpen")]
        CoverOpen = 2,
        [LocalizationKey("str_lbl_AddToner")]
        AddToner = 3,
        [LocalizationKey("str_lbl_AddPaper")]
        AddPaper = 4,
        [LocalizationKey("str_lbl_Offline")]
        Offline = 5,
        [LocalizationKey("str_lbl_NeedsAttention")]
        NeedsAttention = 6,
        [LocalizationKey("str_lbl_LowToner")]
        LowToner = 7,
        [LocalizationKey("str_lbl_LowPaper")]
        LowPaper = 8,
        [LocalizationKey("str_lbl_Ready")]
        Ready = 9,
        [LocalizationKey("str_lbl_Printing")]
        Printing = 10,
        [LocalizationKey("str_lbl_CallForService")]
        CallForService = 11,
        [LocalizationKey("str_lbl_NotConnected")]
        NotConnected = 12,
        [LocalizationKey("str_lbl_DeepSleep")]
        DeepSleep = 13,
        [LocalizationKey("str_lbl_Upgrading")]
        Upgrading = 14,
        [LocalizationKey("str_lbl_Configuring")]
        Configuring = 15,
        /// <summary>
        /// AnyError is named as a catch-all rather than one specific
        /// device condition.
        /// </summary>
        [LocalizationKey("str_lbl_AnyError")]
        AnyError = 16,
        [LocalizationKey("str_lbl_OfflineManually")]
        OfflineManually = 17,
        // The status the device settings worker stores for a device it cannot reach.
        FAILED = NotConnected,
        /// <summary>
        /// An engine or system error, which the device shows as a call for service.
        /// </summary>
        [LocalizationKey("str_lbl_CallForService")]
        EngineError = CallForService,
        [LocalizationKey("str_lbl_CallForService")]
        SystemError = CallForService,
        Blackbox = 18,
        BlackBoxMode = 19,
        // Names the registration workers use.
        Not_Connected = NotConnected,
        OffLine = Offline,
        // The firmware upgrade worker's names: a device being upgraded, one it cannot reach.
        [LocalizationKey("str_lbl_Upgrading")]
        Busy = Upgrading,
        [LocalizationKey("str_lbl_NotConnected")]
        Error = NotConnected,
    }
}
