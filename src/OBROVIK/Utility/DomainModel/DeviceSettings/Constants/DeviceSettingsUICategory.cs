namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Setting category as the UI and the MSTE files name it.
    /// </summary>
    public enum DeviceSettingsUICategory
    {
        COMMON,
        Default,
        Defaults,
        Network,
        System,
        Management,
        WAN,
        Advanced,
        AdvancedSetting
    }
}
