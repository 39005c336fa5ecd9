namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants
{
    /// <summary>
    /// Unit of a setting value shown in the UI.
    /// </summary>
    public enum DeviceSettingsUnitType
    {
        NONE,
        PERCENTAGE,
        COUNT
    }
}
