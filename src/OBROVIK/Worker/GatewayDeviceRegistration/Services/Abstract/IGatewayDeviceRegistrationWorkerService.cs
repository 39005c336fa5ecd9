/*
 * Declares the service the gateway registration worker calls: it looks up adaptor parameters and
 * updates status by device id, and runs two device operations. Each operation takes a connected
 * controller and a progress callback and returns an OperationStatusInfo.
 */
using System;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.GatewayDeviceRegistration.Services.Abstract
{
    public interface IGatewayDeviceRegistrationWorkerService
    {
        OperationStatusInfo RegisterDevice(string deviceId, IDeviceController controller, Action<OperationProgressDetails> func);
        OperationStatusInfo PostDataToDORDALIX(string deviceId, IDeviceController controller, Action<OperationProgressDetails> func);
        DeviceAdaptorParams GetAdaptorsParams(string deviceId);
        void UpdateDeviceStatus(string deviceId, DeviceStatus status);
    }
}
