namespace OBROVIK.Worker.DeviceSettings.Services.Abstract
{
    /// <summary>
    /// Marks the loader of the device-settings configuration files; its loaders are static.
    /// </summary>
    public interface IResourceManager
    {
    }
}
