/*
 * Declares the restart actions and the Wi-Fi Direct password reset that the device controllers
 * implement.
 */
namespace OBROVIK.AccessDevice.RestartDeviceController
{
    public interface IRestartDeviceController
    {
        void RestartDevice();

        void RestartNetwork();
    }

    public interface IWifiDirectPassController
    {
        void ResetWifiDirectPass();
    }
}
