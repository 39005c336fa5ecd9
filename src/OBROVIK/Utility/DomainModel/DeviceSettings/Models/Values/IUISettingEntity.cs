namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// A supported setting as the front end receives it: a property, a grid or an advanced value.
    /// </summary>
    public interface IUISettingEntity
    {
    }
}
