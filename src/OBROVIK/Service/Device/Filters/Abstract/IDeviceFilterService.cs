/*
 * Declares the contract for deciding whether devices may take part in an operation and which
 * functions they support. It covers supported-functionality lookups for one or many devices,
 * per-device validations that return an OperationExecutionResult for one kind of sub-operation,
 * and capability checks against a live IDeviceController. DeviceStatusAttribute in this document
 * calls FilterDevices before a controller action runs. It rejects the request with the returned
 * text whenever that text is non-empty, so implementations signal success with null or an empty
 * string.
 */
using System.Collections.Generic;

using OBROVIK.Worker.Base.Models;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement;

using OBROVIK.AccessDevice.DeviceController;


namespace OBROVIK.Service.Device.Filters.Abstract
{
    /// <summary>
    /// Decide behavior according to policy of each function.
    /// </summary>
    public interface IDeviceFilterService
    {
        /// <summary>
        /// DeviceSupportedFunctionality
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <returns></returns>
        List<DeviceSupportedFunctionality> GetDeviceSupportedFunctionality(IEnumerable<string> deviceIds);

        /// <summary>
        /// DeviceSupportedFunctionality
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <returns></returns>
        DeviceSupportedFunctionality GetFunctionalitySupportedByAtLeastOneDevice(IEnumerable<string> deviceIds);

        /// <summary>
        /// Returns one flag per setting key for the given devices; callers may omit the controller,
        /// in which case null is passed.
        /// </summary>
        Dictionary<string, bool> GetSupportedDeviceSettings(IEnumerable<string> deviceIds, IDeviceController controller = null);

        /// <summary>
        /// Asks a live controller rather than stored data, so the device must be reachable through
        /// that controller.
        /// </summary>
        bool IsPanelNoteSupported(IDeviceController deviceController);

        /// <summary>
        /// Device status check in Operation layer
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <param name="isOperation"></param>
        /// <param name="allowNotJalrovik"></param>
        /// <param name="allowUsb"></param>
        /// <returns></returns>
        string FilterDevices(IEnumerable<string> deviceIds, bool isOperation = false, bool allowNotJalrovik = false, bool allowUsb = false);

        /// <summary>
        /// Each ValidateDevicesFor method checks a single device for one sub-operation type and
        /// reports through an OperationExecutionResult rather than a bool or message string.
        /// </summary>
        OperationExecutionResult ValidateDevicesForFU(string deviceId, SubOperationType subOperationType);

        OperationExecutionResult ValidateDevicesForDS(string deviceId, SubOperationType subOperationType);

        /// <summary>
        /// Unlike the other validations, restart also takes the device's adaptor parameters, the
        /// same type WorkerServiceExtension.RestartDevice needs to reach a device.
        /// </summary>
        OperationExecutionResult ValidateDevicesForRestart(string deviceId, DeviceAdaptorParams deviceAdaptorParams, SubOperationType subOperationType);

        OperationExecutionResult ValidateDevicesForOF(string deviceId, SubOperationType subOperationType);

        OperationExecutionResult ValidateDevicesForCertificates(string deviceId, SubOperationType subOperationType);

        SupportedUserAuthenticationSettings GetSupportedAuthenticationSettings(string deviceId);

        /// <summary>
        /// Needs both a controller and adaptor parameters, matching what a restart itself uses.
        /// </summary>
        bool IsRestartDeviceSupported(IDeviceController deviceController, DeviceAdaptorParams deviceAdaptorParams);

        /// <summary>
        /// This overload works from capabilities already read plus a flag supplied by the caller;
        /// the next one resolves everything from the device id and controller.
        /// </summary>
        bool IsDocumentBoxSupported(DeviceCapability deviceCapabilities, bool isDocumentBoxSupported);

        bool IsDocumentBoxSupported(string deviceId, IDeviceController deviceController);
    }
}
