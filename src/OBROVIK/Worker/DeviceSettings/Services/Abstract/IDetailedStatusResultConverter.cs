/*
 * Turns worker outcomes into an OperationExecutionResult or detailed JSON results. The controller
 * passes early failures through ConvertFailedResult, per-setting apply results through
 * GetDetailedSetDeviceSettingsResult, and message board reads and writes through
 * GetMessageBoardResult.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.DeviceSettings.Services.Abstract
{
    public interface IDetailedStatusResultConverter
    {
        /// <summary>
        /// parameters defaults to null; the controller leaves it out for message board refresh
        /// failures.
        /// </summary>
        OperationExecutionResult ConvertFailedResult(OperationExecutionResult failedResult,
            OperationType operationType, string parameters = null);
        OperationDetailedJSONResult GetDetailedSetDeviceSettingsResult(OperationResultModel result);

        OperationDetailedJSONResult GetMessageBoardResult(MessageBoardParams modifyParams,
            OperationStatusInfo reason, OperationStatus status);
    }
}
