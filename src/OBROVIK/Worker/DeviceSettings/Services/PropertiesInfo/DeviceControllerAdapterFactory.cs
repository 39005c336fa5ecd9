/*
 * Creates a new DeviceControllerAdapter on each call, so each call reloads that model's logic
 * table and repeats its argument check.
 */
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo
{
    public class DeviceControllerAdapterFactory : IDeviceControllerAdapterFactory
    {
        public IDeviceControllerAdapter GetDeviceController(string deviceModel)
        {
            return new DeviceControllerAdapter(deviceModel);
        }
    }
}
