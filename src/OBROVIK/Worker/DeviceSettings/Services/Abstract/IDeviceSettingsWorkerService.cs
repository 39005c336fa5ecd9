/*
 * Declares the per-device settings operations the worker controller relies on: reading
 * constraints, applying settings with a status per setting id, and reading settings or advanced
 * settings from a device. It also offers GetRestartType for many devices and setting ids at once.
 */
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Service.Device.Filters.ExtenstionService.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.DeviceSettings.Services.Abstract
{
    public interface IDeviceSettingsWorkerService : IWorkerServiceExtension
    {
        DeviceSettingsDeviceInfo GetConstrains(string deviceId);

        IEnumerable<RestartTypeResult> GetRestartType(IEnumerable<string> deviceIds, IEnumerable<int> ids);
        /// <summary>
        /// Each key is a setting id. The controller treats Success as applied and any other value,
        /// including SettingNotSupportedByDevice, as a failure.
        /// </summary>
        Dictionary<int, OperationStatusInfo> SetDeviceSettings(string deviceId, IDeviceController controller,
            DeviceSettingsDeviceInfo deviceSettingsInfo, SetDeviceSettingsInformation setParameters);
        void GetDeviceSettingsFromDevice(string deviceId, IDeviceController controller);
        void GetAdvancedSettingsFromDevice(string deviceId, IDeviceController controller);
    }
}
