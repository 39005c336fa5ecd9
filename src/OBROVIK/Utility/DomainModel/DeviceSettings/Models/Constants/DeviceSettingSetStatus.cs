namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants
{
    /// <summary>
    /// Outcome of writing one setting to a device.
    /// </summary>
    public enum DeviceSettingSetStatus
    {
        Success,
        Failure,
        NotSupported
    }
}
