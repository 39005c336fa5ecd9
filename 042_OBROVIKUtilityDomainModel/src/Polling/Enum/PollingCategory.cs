namespace OBROVIK.Utility.DomainModel.Polling.Enum
{
    /// <summary>
    /// Explicit values 0 to 6 keep any stored category numbers stable.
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
        Status = DeviceInformation,
        Toners = TonerLevel,
        Alerts = DeviceAlerts,
    }
}
