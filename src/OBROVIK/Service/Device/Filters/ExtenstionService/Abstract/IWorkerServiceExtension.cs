/*
 * Declares device operations backed by stored data: reading adaptor parameters and device info,
 * checking deletion, updating status, and restarting a device or its network.
 */
namespace OBROVIK.Service.Device.Filters.ExtenstionService.Abstract
{
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

    public interface IWorkerServiceExtension
    {
        /// <summary>
        /// Get Addaptor Parameters
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        DeviceAdaptorParams GetAddaptorsParams(string deviceId);

        bool IsDeviceDeleted(string deviceId);

        void UpdateDeviceStatus(string deviceId, DeviceStatus status);

        /// <summary>
        /// See WorkerServiceExtension.RestartDevice for how the mode is interpreted and what a
        /// false result means.
        /// </summary>
        bool RestartDevice(DeviceAdaptorParams adaptorParams, DeviceSettingsRestartMode mode);

        DeviceInfo GetDeviceInfo(string deviceId);
    }
}
