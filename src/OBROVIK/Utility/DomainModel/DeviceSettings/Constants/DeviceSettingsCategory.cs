namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Setting group as the device API names it.
    /// </summary>
    public enum DeviceSettingsCategory
    {
        COMMON,
        SYSTEM
    }
}
