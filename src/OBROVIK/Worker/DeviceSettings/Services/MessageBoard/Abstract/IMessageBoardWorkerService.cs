/*
 * Reads a device's message board through its controller and writes requested board items back,
 * returning a status. The worker controller treats a null result, or null items, as a failed read.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Utility.DomainModel.DeviceSettings;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Abstract
{
    public interface IMessageBoardWorkerService
    {
        MessageBoardSettings GetMessageBoardSettings(IDeviceController controller);

        OperationStatusInfo ModifyMessageBoardSettings(IDeviceController controller, MessageBoardParams settings);
    }
}
