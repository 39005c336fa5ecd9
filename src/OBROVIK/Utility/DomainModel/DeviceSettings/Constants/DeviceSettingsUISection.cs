namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// UI section, named CATEGORY_SECTION after the category it belongs to.
    /// </summary>
    public enum DeviceSettingsUISection
    {
        COMMON_ADVANCED,
        ADVANCED_ADVANCED,
        NETWORK_GENERAL
    }
}
