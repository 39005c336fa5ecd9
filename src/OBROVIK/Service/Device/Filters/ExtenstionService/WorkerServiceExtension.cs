/*
 * Wraps device data access and restart control behind simple per-device calls. The read, deletion
 * and status methods delegate directly to IDeviceDataAccess, which is resolved lazily from the IoC
 * container. RestartDevice validates its inputs and picks a model name. It then obtains a restart
 * controller for that model and sends either a device restart or a network restart. For a network
 * restart, the return value also reports a feature check on the adaptor's SOAP parameters.
 */
using System;

using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

using OBROVIK.Utility.Ioc;

using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.RestartDeviceController;

using OBROVIK.DataAccess.Data.Abstract;

namespace OBROVIK.Service.Device.Filters.ExtenstionService
{
    using Abstract;

    public abstract class WorkerServiceExtension
    {
        /// <summary>
        /// Resolved on first use and shared by every method of the instance.
        /// </summary>
        protected readonly Lazy<IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        protected IDeviceDataAccess deviceDataAccess => this.lazyDeviceDataAccess.Value;

        /// <summary>
        /// Is Device Deleted
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool IsDeviceDeleted(string deviceId)
        {
            return deviceDataAccess.IsDeviceDeleted(deviceId);
        }

        /// <summary>
        /// Get Adaptor Params
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public DeviceAdaptorParams GetAddaptorsParams(string deviceId)
        {
            return this.deviceDataAccess.GetDeviceAdaptorParams(deviceId);
        }

        /// <summary>
        /// Get Device Info
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public DeviceInfo GetDeviceInfo(string deviceId)
        {
            return deviceDataAccess.GetDeviceInfo(deviceId);
        }

        /// <summary>
        /// Update Device Status
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="status"></param>
        public void UpdateDeviceStatus(string deviceId, DeviceStatus status)
        {
            deviceDataAccess.UpdateDeviceStatus(deviceId, status);
        }

        /// <summary>
        /// Restart device/network
        /// </summary>
        /// <param name="adaptorParams"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool RestartDevice(DeviceAdaptorParams adaptorParams, DeviceSettingsRestartMode mode)
        {
            // NotDefined and null parameters return false before any controller is created, so
            // nothing is sent to the device.
            if (mode == DeviceSettingsRestartMode.NotDefined)
            {
                return false;
            }
            else if (adaptorParams is null)
            {
                return false;
            }
            
            // BaseModelName wins whenever it is non-null; for example, null and "X" give "X",
            // while an empty BaseModelName is kept and then replaced by the fallback below.
            string modelName = adaptorParams.BaseModelName ?? adaptorParams.ModelName;
            if (string.IsNullOrWhiteSpace(modelName))
            {
                modelName = "JALROVIK";
            }
            // Converts the stored parameters into the adaptor form; the restart controller and the
            // later feature check both use this instance.
            AdaptorParams adaptorParam = new AdaptorParams(adaptorParams);

            // Ask for restart controller
            AccessDevice.RestartDeviceController.IRestartDeviceController restartDeviceController
                = RestartDeviceController.GetRestartDeviceController(modelName, adaptorParam);

            // Any mode other than NotDefined and RestartDevice is treated as a network restart.
            if (mode == DeviceSettingsRestartMode.RestartDevice)
            {
                restartDeviceController.RestartDevice();
                return true;
            }
            else 
            {
                restartDeviceController.RestartNetwork();
                // The network restart has already been requested, so false here means only that
                // the system-version check for KM_LAN failed, not that nothing was sent.
                return adaptorParam.AdaptorSoapParams.CheckSystemVersion(OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapParams.FeatureList.KM_LAN);
            }
        }
    }
}
