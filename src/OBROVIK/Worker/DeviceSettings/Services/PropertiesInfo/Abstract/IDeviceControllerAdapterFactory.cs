/*
 * Contract that picks a device controller adapter from a device model name.
 */
namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract
{
    public interface IDeviceControllerAdapterFactory
    {
        IDeviceControllerAdapter GetDeviceController(string deviceModel);
    }
}
