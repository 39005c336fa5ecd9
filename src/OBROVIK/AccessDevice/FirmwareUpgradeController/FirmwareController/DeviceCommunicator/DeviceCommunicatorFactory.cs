/*
 * Creates and returns a new DeviceCommunicator behind the IDeviceCommunicator interface on every
 * call, with no caching or shared instance.
 */
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator
{
    public class DeviceCommunicatorFactory
    {
        public static IDeviceCommunicator GetDeviceAccessor()
        {
            return  new DeviceCommunicator();
        }
        
    }
}
