/*
 * Runs device-settings operations against one target device. Each request passes the device filter
 * and gets a device controller built from the device's adaptor parameters. It must then pass a
 * connectivity check before it is dispatched by operation type to reading settings, reading
 * advanced settings, applying settings, refreshing the stored message board or writing the message
 * board. Early failures are wrapped by the result converter so they carry detailed output. The
 * apply path builds its own detailed result and, when asked, restarts the device and appends the
 * restart as an extra sub-operation. Progress goes back through the caller's callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.Service;
using Microsoft.Extensions.Logging;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Utility.DomainModel.DeviceSettings;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.DeviceSettings.Services.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.AccessDevice.RestartDeviceController;
using OBROVIK.Service.Device.Filters.Abstract;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using Newtonsoft.Json;

namespace OBROVIK.Worker.DeviceSettings.Controllers
{
    /// <summary>
    /// Abstract base for device-settings workers. The self-referencing constraint lets the logger
    /// be typed as ILogger of the concrete subclass, and the constructor passes that logger to the
    /// base controller.
    /// </summary>
    public abstract class DeviceSettingsWorkerController<T> : WorkerDependendController<T> where T : DeviceSettingsWorkerController<T>
    {
        /// <summary>
        /// Per-device settings service from the constructor, visible to subclasses. It supplies
        /// adaptor parameters, status updates, constraints, setting reads and writes, and restarts.
        /// </summary>
        protected readonly IDeviceSettingsWorkerService service;
        /// <summary>
        /// Each Lazy wrapper here waits until its property is first read before it gets the service
        /// from the IoC container. A request that never touches the message board never resolves
        /// those services.
        /// </summary>
        private readonly Lazy<IMessageBoardWorkerService> lazyMessageService = IoC.Instance().GetLazy<IMessageBoardWorkerService>();
        private IMessageBoardWorkerService messageService => lazyMessageService.Value;

        private readonly Lazy<IMessageBoardDataAccess> lazyMessageDataAccess = IoC.Instance().GetLazy<IMessageBoardDataAccess>();
        private IMessageBoardDataAccess messageDataAccess => lazyMessageDataAccess.Value;

        private readonly Lazy<IDetailedStatusResultConverter> lazyResultConverter = IoC.Instance().GetLazy<IDetailedStatusResultConverter>();
        private IDetailedStatusResultConverter resultConverter => lazyResultConverter.Value;

        private readonly Lazy<IDeviceFilterService> lazyFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();
        /// <summary>
        /// Protected so subclasses can use the same device checks: device validation, message board
        /// support and restart support.
        /// </summary>
        protected IDeviceFilterService filterService => lazyFilterService.Value;

        public DeviceSettingsWorkerController(IRequestContainer requestContainer, IDeviceSettingsWorkerService service, ILogger<T> logger) : base(requestContainer, logger)
        {

            this.service = service;
        }

        #region protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)

        /// <summary>
        /// Order matters here. The filter check and the panel-note support check run before the
        /// connectivity probe, so an unsupported device is rejected without being contacted. Only a
        /// connected device reaches the switch. Only the apply branch catches exceptions;
        /// exceptions from the other branches, and from JSON parsing, go to the caller.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var operationType = operationDetails.OperationType;
            var settingsParamsString = operationDetails.Parameters;
            var deviceId = operationDetails.Target;

            logger.LogDebug($"ExecuteRequestedOperation() OperationType={operationType}; Target={deviceId}; TargetType={operationDetails.TargetType} ");

            // The same sub-operation type is passed here whatever the operation type. Any non-null
            // result is returned unchanged and ends the request.
            var invalidDevice = filterService.ValidateDevicesForDS(deviceId, SubOperationType.DEVICESETTINGS_APPLY_SCHEDULE_TASK_DEVICE_SETTINGS);
            if (invalidDevice != null)
            {
                return invalidDevice;
            }

            var adaptorParams = service.GetAddaptorsParams(deviceId);
            var deviceController = DeviceController.GetController(adaptorParams);

            // This early result sets IgnoreRetrySettings and ContinueTargetExecutionChain, which
            // the unreachable result below leaves unset.
            if (operationType == OperationType.GET_PANEL_NOTE && !filterService.IsPanelNoteSupported(deviceController))
            {
                logger.LogWarning($"ExecuteRequestedOperation ip=<{adaptorParams.IpAddress}>, device is not support message board");
                var skippedResult = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.FAILED,
                    StatusInfo = OperationStatusInfo.DeviceDoesNotSupportThisFeature,
                    IgnoreRetrySettings = true,
                    ContinueTargetExecutionChain = true
                };

                return resultConverter.ConvertFailedResult(skippedResult, operationType, settingsParamsString);
            }

            // An unreachable device is also marked FAILED in the device status before the
            // Unreachable result is returned.
            var isDeviceConnected = deviceController.IsDeviceConnected(logger);
            if (!isDeviceConnected)
            {
                logger.LogWarning($"ExtractGeneralDeviceProperties ip=<{adaptorParams.IpAddress}>, device is not connected");
                service.UpdateDeviceStatus(deviceId, DeviceStatus.FAILED);
                var operationResult = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.FAILED,
                    StatusInfo = OperationStatusInfo.Unreachable
                };

                return resultConverter.ConvertFailedResult(operationResult, operationType, settingsParamsString);
            }

            switch (operationType)
            {
                case OperationType.SCHEDULE_TASK_DEVICE_SETTINGS:
                    // DeserializeObject throws on malformed JSON, and this call sits outside the
                    // try below. JSON text "null" gives a null object, which is logged and
                    // reported as an unknown error.
                    var setParameters = Newtonsoft.Json.JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(settingsParamsString);
                    if (setParameters == null)
                    {
                        var error = $"ExecuteRequestedOperation(). Device id - {deviceId}. Invalid parameters - {settingsParamsString}";
                        logger.LogWarning(error);
                        return TaskResultHelper.GetUnknownError();
                    }

                    // Any exception thrown out of SetDeviceSettings is logged and becomes an
                    // unknown error, so no detailed per-setting result is returned in that case.
                    try
                    {
                        return SetDeviceSettings(deviceId, setParameters, deviceController, adaptorParams, operationProgressUpdateCallback);
                    }
                    catch (Exception ex)
                    {
                        logger.LogError("ExecuteRequestedOperation(). Device id - {0} occurred error ex {1}", deviceId, ex);
                        return TaskResultHelper.GetUnknownError();
                    }

                case OperationType.EXTRACT_DEVICE_SETTINGS:
                    return GetSettings(deviceId, deviceController, operationProgressUpdateCallback);
                case OperationType.EXTRACT_ADVANCED_DEVICE_SETTINGS:
                    // operationDetails.Target is the same value as deviceId here.
                    return GetAdvancedSettings(operationDetails.Target, deviceController, operationProgressUpdateCallback);
                // EXTRACT_PANEL_NOTE reads the board from the device and stores it. GET_PANEL_NOTE
                // below writes the parsed parameters to the device.
                case OperationType.EXTRACT_PANEL_NOTE:
                    return RefreshMessageBoard(deviceId, deviceController, operationProgressUpdateCallback);
                case OperationType.GET_PANEL_NOTE:
                    var messageBoardSetting = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageBoardParams>(settingsParamsString);
                    if (messageBoardSetting == null)
                    {
                        var error = $"ExecuteRequestedOperation(). Device id - {deviceId}. Invalid parameters - {settingsParamsString}";
                        logger.LogWarning(error);
                        return TaskResultHelper.GetUnknownError();
                    }

                    return ModifyMessageBoard(deviceController, messageBoardSetting, operationProgressUpdateCallback);
            }

            // Operation types not listed in the switch fall through to an unknown error.
            logger.LogDebug("No matching operation type found for OperationType = {0}", operationType);
            return TaskResultHelper.GetUnknownError();
        }

        #endregion

        #region  private OperationExecutionResult GetSettings(string deviceId, IDeviceController controller, OperationProgressUpdateCallback operationProgressUpdateCallback)

        /// <summary>
        /// Reads the settings from the device through the service and reports completion. It
        /// returns SUCCESS whenever the service call returns without throwing.
        /// </summary>
        private OperationExecutionResult GetSettings(string deviceId, IDeviceController controller, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug("GetSettingsProperties() deviceId = {0}", deviceId);

            service.GetDeviceSettingsFromDevice(deviceId, controller);

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.ProgressCompleted });
            return new OperationExecutionResult { Status = OperationExecutionStatus.SUCCESS };
        }

        #endregion

        #region  private OperationExecutionResult SetDeviceSettings(string deviceId, SetDeviceSettingsInformation setParameters, IDeviceController controller, DeviceAdaptorParams adaptorParams, OperationProgressUpdateCallback operationProgressUpdateCallback)

        /// <summary>
        /// Reports the fifth progress stage, loads the device's constraints and applies the
        /// requested values. It then sorts the per-setting statuses to decide the overall status
        /// and whether to restart. Example: results {1: Success, 2: SettingNotSupportedByDevice, 5:
        /// Failure} put key 1 in skipResults and keys 2 and 5 in failedResults. The status is then
        /// FAILED, with the StatusInfo of whichever failed entry enumerates first, and a restart
        /// can still run for key 1.
        /// </summary>
        private OperationExecutionResult SetDeviceSettings(string deviceId, SetDeviceSettingsInformation setParameters, IDeviceController controller, DeviceAdaptorParams adaptorParams, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.FifthStage });

            logger.LogDebug($"SetDeviceSettings deviceId={deviceId} get constrains");
            var deviceSettingsInfo = service.GetConstrains(deviceId);

            logger.LogDebug($"SetDeviceSettings deviceId={deviceId} start set");
            var results = service.SetDeviceSettings(deviceId, controller, deviceSettingsInfo, setParameters);


            // Despite its name, skipResults holds the settings that succeeded, and its keys later
            // pick the restart mode. failedResults holds every other status, including
            // not-supported settings.
            var skipResults = new Dictionary<int, OperationStatusInfo>();
            var failedResults = new Dictionary<int, OperationStatusInfo>();

            var skipLog = new StringBuilder();
            var succeedResultsLog = new StringBuilder();
            var failedResultsdLog = new StringBuilder();

            foreach (var res in results)
            {
                if (res.Value == OperationStatusInfo.Success)
                {
                    skipResults[res.Key] = res.Value;

                    succeedResultsLog.AppendFormat($"key: {res.Key} result: {res.Value}; ");
                    continue;
                }

                // Not-supported settings are logged apart from other failures, but both count as
                // failures for the overall status.
                if (res.Value == OperationStatusInfo.SettingNotSupportedByDevice)
                {
                    skipLog.AppendFormat($"key: {res.Key} result: {res.Value}; ");
                }
                else
                {
                    failedResultsdLog.AppendFormat($"key: {res.Key} result: {res.Value}; ");
                }
                failedResults[res.Key] = res.Value;
            }

            logger.LogDebug($"SetDeviceSettings succeedResultsLog: deviceId={deviceId}, {succeedResultsLog.ToString()}");
            logger.LogDebug($"SetDeviceSettings skipLog: deviceId={deviceId}, {skipLog.ToString()}");
            logger.LogDebug($"SetDeviceSettings failedResultsdLog: deviceId={deviceId}, {failedResultsdLog.ToString()}");

            // The converter builds the detailed output from all raw results, the request and the
            // device id, not from the sorted dictionaries.
            var result = new OperationResultModel(results, setParameters, deviceId);

            var detailedResult = resultConverter.GetDetailedSetDeviceSettingsResult(result);

            var status = failedResults.Any() ? OperationExecutionStatus.FAILED : OperationExecutionStatus.SUCCESS;
            // When there are failures, the reported reason is the value of the first entry the
            // dictionary enumerates, not a ranking of the failures.
            var statusInfo = failedResults.Any() ? failedResults.First().Value : OperationStatusInfo.Success;

            var operationResult = new OperationExecutionResult
            {
                Status = status,
                StatusInfo = statusInfo,
                OperationOutputResult = detailedResult,
                ContinueTargetExecutionChain = true
            };

            // A restart needs at least one successful setting and IsRestartAutomatic set to true;
            // a null flag counts as false.
            var isRestartAutomatic = skipResults.Any() && setParameters.IsRestartAutomatic.HasValue ?
                setParameters.IsRestartAutomatic.Value : false;

            if (isRestartAutomatic)
            {
                // The restart mode comes from the constraints, given only the ids of the settings
                // that succeeded.
                var restartMode = deviceSettingsInfo.GetRestartType(skipResults.Select(res => res.Key));

                operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.SixthStage });
                var restartResult = RestartDevice(deviceId, controller, adaptorParams, restartMode);

                // A failed restart only downgrades an otherwise successful result. When settings
                // already failed, their StatusInfo is kept and the restart outcome appears only as
                // a sub-operation.
                if (operationResult.Status == OperationExecutionStatus.SUCCESS &&
                    restartResult.Reason != OperationStatusInfo.Success)
                {
                    operationResult.Status = OperationExecutionStatus.FAILED;
                    operationResult.StatusInfo = restartResult.Reason;
                }

                // The restart result is appended to a new list copied from the converter's
                // sub-operations. This needs OperationOutputResult and its SubOperation list to be
                // non-null, because the List constructor throws on null.
                var details = new List<SubOperationDetailedJSONResult>(operationResult.OperationOutputResult.SubOperation);
                details.Add(restartResult);

                operationResult.OperationOutputResult.SubOperation = details;
            }

            // Completion is reported whether or not a restart ran.
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.ProgressCompleted });
            return operationResult;
        }
        #endregion

        #region private OperationExecutionResult GetAdvancedSettings(string deviceId, IDeviceController controller, OperationProgressUpdateCallback operationProgressUpdateCallback)

        /// <summary>
        /// Same pattern as GetSettings, for the advanced settings: SUCCESS unless the service
        /// throws.
        /// </summary>
        private OperationExecutionResult GetAdvancedSettings(string deviceId, IDeviceController controller,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            service.GetAdvancedSettingsFromDevice(deviceId, controller);

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.ProgressCompleted });
            return new OperationExecutionResult { Status = OperationExecutionStatus.SUCCESS };
        }


        #endregion

        #region private OperationExecutionResult RefreshMessageBoard(string deviceId, IDeviceController controller, OperationProgressUpdateCallback operationProgressUpdateCallback)

        /// <summary>
        /// Reads the message board from the device, stores it for the device and returns it as the
        /// detailed result. Both failure paths use Failure with IgnoreRetrySettings and pass no
        /// parameters string to the converter.
        /// </summary>
        private OperationExecutionResult RefreshMessageBoard(string deviceId, IDeviceController controller, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {

            var boardSettings = messageService.GetMessageBoardSettings(controller);
            // A missing settings object and a settings object without items are treated the same.
            if (boardSettings == null || boardSettings.MessageBoardItems == null)
            {
                var error = $"Cann't get message board settings from device. Device id - {deviceId}";
                logger.LogError(error);

                var failedOperation = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.FAILED,
                    StatusInfo = OperationStatusInfo.Failure,
                    IgnoreRetrySettings = true
                };
                return resultConverter.ConvertFailedResult(failedOperation, OperationType.EXTRACT_PANEL_NOTE);
            }

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.SixthStage });

            // The items read from the device are wrapped as modified items, so the same result
            // builder used for writes can report them.
            var refreshedParams = new MessageBoardParams { ModifiedMessageBoardItems = boardSettings.MessageBoardItems };

            // A false return from the database write fails the operation even though the device
            // read succeeded.
            var isUpdated = messageDataAccess.InsertOrUpdateMessageBoardSettings(deviceId, boardSettings);
            if (!isUpdated)
            {
                var error = $"Cann't update message board settings in db. Device id - {deviceId}, settings - {boardSettings}";
                logger.LogError(error);

                var failedOperation = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.FAILED,
                    StatusInfo = OperationStatusInfo.Failure,
                    IgnoreRetrySettings = true
                };
                return resultConverter.ConvertFailedResult(failedOperation, OperationType.EXTRACT_PANEL_NOTE);
            }

            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.SUCCESS,
                OperationOutputResult = resultConverter.GetMessageBoardResult(refreshedParams, OperationStatusInfo.Success, OperationStatus.Success)
            };
        }

        #endregion

        #region private OperationExecutionResult ModifyMessageBoard(IDeviceController controller, MessageBoardParams settings, OperationProgressUpdateCallback operationProgressUpdateCallback)

        /// <summary>
        /// Writes the requested board to the device and maps the returned status. Success gives
        /// SUCCESS and OperationStatus.Success; any other value gives FAILED and
        /// OperationStatus.Failed, and StatusInfo carries the returned value either way. Completion
        /// is reported before the result is built, on success and failure alike.
        /// </summary>
        private OperationExecutionResult ModifyMessageBoard(IDeviceController controller, MessageBoardParams settings, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var errorStatus = messageService.ModifyMessageBoardSettings(controller, settings);

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.ProgressCompleted });

            var executionStatus = errorStatus == OperationStatusInfo.Success ? OperationExecutionStatus.SUCCESS : OperationExecutionStatus.FAILED;

            return new OperationExecutionResult
            {
                Status = executionStatus,
                StatusInfo = errorStatus,
                OperationOutputResult = resultConverter.GetMessageBoardResult(settings, errorStatus,
                                        executionStatus == OperationExecutionStatus.SUCCESS ? OperationStatus.Success : OperationStatus.Failed)
            };
        }

        #endregion

        #region private SubOperationDetailedJSONResult RestartDevice(string deviceId, IDeviceController controller, DeviceAdaptorParams adaptorParams, DeviceSettingsRestartMode restartMode)

        /// <summary>
        /// Returns a sub-operation result instead of throwing. The result starts as Success and is
        /// downgraded when the device lacks restart support, the restart check fails or an
        /// exception is caught.
        /// </summary>
        private SubOperationDetailedJSONResult RestartDevice(string deviceId, IDeviceController controller, DeviceAdaptorParams adaptorParams, DeviceSettingsRestartMode restartMode)
        {
            // HARD_RESTART maps to the restart sub-operation type; every other mode maps to the
            // reboot type.
            var result = new SubOperationDetailedJSONResult
            {
                Type = restartMode == DeviceSettingsRestartMode.HARD_RESTART ?
                            SubOperationType.SUBJOB_APPLY_CONFIGURATION_FROM_RESTART_DEVICE :
                                SubOperationType.SUBJOB_APPLY_CONFIGURATION_FROM_REBOOT_DEVICE,
                Result = OperationStatus.Success,
                Reason = OperationStatusInfo.Success
            };

            try
            {
                if (!filterService.IsRestartDeviceSupported(controller, adaptorParams))
                {
                    result.Result = OperationStatus.Failed;
                    result.Reason = OperationStatusInfo.DeviceDoesNotSupportThisFeature;
                    return result;
                }

                // The time is taken just before the restart request, and it is the moment the
                // check receives.
                var restartUtcTime = DateTime.UtcNow;
                // The restart check runs only when service.RestartDevice returns true; otherwise
                // checkResult is true and the result keeps its Success values. The check gets
                // AdaptorSnmpParams built from the adaptor parameters and a flag for whether the
                // restart is hard.
                var checkResult = service.RestartDevice(adaptorParams, restartMode) ?
                    RestartDeviceController.CheckRestartResult(restartUtcTime,
                        restartMode == DeviceSettingsRestartMode.HARD_RESTART,
                            new AdaptorParams(adaptorParams).AdaptorSnmpParams, deviceId) : true;

                // A failed check is reported as ProtocolTimeoutError.
                if (!checkResult)
                {
                    result.Result = OperationStatus.Failed;
                    result.Reason = OperationStatusInfo.ProtocolTimeoutError;
                }
            }
            catch (Exception e)
            {
                // Timeout exceptions map to DeviceNoResponseError, authentication exceptions to
                // InvalidCredentialsError, and any other exception to Failure.
                var failReason = (e is DeviceControllerTimeoutException) ? OperationStatusInfo.DeviceNoResponseError :
                                    (e is DeviceControllerAuthenticationException) ? OperationStatusInfo.InvalidCredentialsError : OperationStatusInfo.Failure;

                logger.LogError("Restart device failed. e - {0}", e);

                result.Result = OperationStatus.Failed;
                result.Reason = failReason;
            }

            return result;
        }

        #endregion
    }
}
