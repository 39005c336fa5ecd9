namespace OBROVIK.Utility.DomainModel.Polling.Enum
{
    /// <summary>
    /// Explicit values keep any stored category numbers stable.
    /// </summary>
    public enum PollingCategory
    {
        DeviceAlerts = 0,
        Counters = 1,
        TonerLevel = 2,
        DeviceInformation = 3,
        DecrementActivityRating = 4,
        DeviceCertificates = 5,
        UsbDeviceInfo = 6,
        SyncStatus = 7,
        Settings = 8,
        ConfigurationQuery = 9,
        StatusUpdate = 10,
        FirmwareUpdate = 11,
        LanguageUpdate = 12,
        TonerReEnrollment = 13,
        GatherWaterMarkInfo = 14,

        /// <summary>
        /// The polling manager's names of the categories above: the status polling counts the
        /// device's counters, the consumables are its toners.
        /// </summary>
        DeviceStatus = Counters,
        ConsumableStatus = TonerLevel,
        SupplyStatus = DeviceInformation,
        UsbStatus = UsbDeviceInfo,
        Status = DeviceInformation,
        Toners = TonerLevel,
        Alerts = DeviceAlerts,
    }
}
