namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants
{
    /// <summary>
    /// Why a setting value failed validation.
    /// </summary>
    public enum DeviceSettingError
    {
        Invalid
    }
}
