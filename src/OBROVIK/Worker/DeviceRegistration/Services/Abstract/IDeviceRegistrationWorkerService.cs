/*
 * Declares the worker service contract the controller uses to register or unregister a device by
 * id, each returning an OperationStatusInfo where NoError means success.
 */
namespace OBROVIK.Worker.DeviceRegistration.Services.Abstract {
    using OBROVIK.Service.Device.Filters.ExtenstionService.Abstract;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    
    public interface IDeviceRegistrationWorkerService : IWorkerServiceExtension {
        OperationStatusInfo RegisterDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, string parameters);
        OperationStatusInfo UnregisterDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, string parameters);
    }
}
