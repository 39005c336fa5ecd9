/*
 * Runs a firmware-upgrade operation for one target device inside a worker and turns each outcome
 * into an OperationExecutionResult. ExecuteRequestedOperation sends only the FirmwareUpgrade type
 * to UpgradeDevice and answers any other type with a failed result that is not retried.
 * UpgradeDevice reads the upgrade info from the operation parameters, checks availability through
 * the lazily resolved filter service and confirms the device is connected. It then hands the
 * upgrade to the injected IFwUpgradeService and relays that service's progress through the
 * callback. Every exit builds its output through service.GetOperationResult, so failures and
 * success share one result shape.
 */
namespace OBROVIK.Worker.FirmwareUpgrade.Controllers
{
    using OBROVIK.AccessDevice.DeviceController;
    using OBROVIK.AccessDevice.DeviceController.Extensions;
    using OBROVIK.Service.Device.Filters.Abstract;
    using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
    using OBROVIK.Utility.Ioc;
    using OBROVIK.Worker.Base.Controllers;
    using OBROVIK.Worker.Base.Models;
    using OBROVIK.Worker.Base.RequestProcessing.Abstract;
    using OBROVIK.Worker.FirmwareUpgrade.Services.Abstract;
    using System;
    using System.Threading;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Worker.FirmwareUpgrade.Assets;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using System.Threading.Tasks;
    using OBROVIK.Utility.DomainModel.Device;

    /// <summary>
    /// T is the concrete subclass itself, so the base controller and the injected logger are typed
    /// to that subclass.
    /// </summary>
    public abstract class FwUpgradeController<T> : WorkerDependendController<T> where T : FwUpgradeController<T>
    {
        protected IDeviceFilterService filterService => this.lazyFilterService.Value;

        private readonly IFwUpgradeService service;
        /// <summary>
        /// The filter service is resolved from the IoC container on the first read of
        /// filterService, not when the controller is constructed.
        /// </summary>
        private readonly Lazy<IDeviceFilterService> lazyFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();

        /// <summary>
        /// CTOR
        /// </summary>
        protected FwUpgradeController(IRequestContainer requestContainer, IFwUpgradeService fwUpgradeService, ILogger<T> logger) : base(requestContainer, logger)
        {
            this.service = fwUpgradeService;
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(
            OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            switch (operationDetails.OperationType)
            {
                case OperationType.FirmwareUpgrade:
                    // Blocks on the async upgrade with .Result so that this synchronous override
                    // can return the upgrade's outcome.
                    return UpgradeDevice(operationDetails, operationProgressUpdateCallback).Result;
            }

            logger.LogDebug("No matching operation type found for OperationType = {0}", operationDetails.OperationType);

            // Parameters are still parsed as FirmwareUpgradeInfo JSON so the failure result can
            // report the requested category and version.
            var fwUpdate = JsonHelpers.CreateFromJsonString<FirmwareUpgradeInfo>(operationDetails.Parameters);

            // Retry settings are ignored because another attempt would reach the same unmatched
            // type and fail again.
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failed,

                StatusInfo = OperationStatusInfo.WrongOperationType,

                OperationOutputResult = service.GetOperationResult(operationDetails.Target,
                    new FirmwareUpgradeResultModel(OperationStatusInfo.WrongOperationType, fwUpdate.Category, fwUpdate.Version),
                                                                                        OperationExecutionStatus.Failed, fwUpdate, string.Empty),
                IgnoreRetrySettings = true,
                ContinueTargetExecutionChain = true
            };
        }

        private async Task<OperationExecutionResult> UpgradeDevice(OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            //Execute initial progress update
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Started });

            string deviceId = operationDetails.Target;
            // The raw Parameters string is kept under this name and is only checked for emptiness
            // further down.
            string nwdlFilePath = operationDetails.Parameters;

            DrsDeviceHelper fwHelper = new DrsDeviceHelper();
            // The main service's task gives the package's address; the firmware upgrade service's gives
            // the uploaded package's upgrade info.
            FirmwareUpgradeInfo fwUpgradeInfo = Uri.IsWellFormedUriString(operationDetails.Parameters, UriKind.Absolute)
                ? await fwHelper.DownloadFirmwarePackage(operationDetails.Parameters)
                : JsonHelpers.CreateFromJsonString<FirmwareUpgradeInfo>(operationDetails.Parameters);
            // A null info from either source fails at once without retry, and the result carries
            // empty category and version because neither is known.
            if (fwUpgradeInfo == null)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,

                    StatusInfo = OperationStatusInfo.DeviceFwuFail,

                    OperationOutputResult = service.GetOperationResult(deviceId,
                        new FirmwareUpgradeResultModel(OperationStatusInfo.DeviceFwuFail, string.Empty, string.Empty),
                                                                                            OperationExecutionStatus.Failed, fwUpgradeInfo, string.Empty),
                    ContinueTargetExecutionChain = true,
                    IgnoreRetrySettings = true
                };
            }

            logger.LogDebug($"UpgradeDevice device ID=<{deviceId}>, ValidateDevicesForFU begin");

            // A non-null result means the device failed the availability validation; that result
            // is returned after its output is filled with this package's category and version.
            OperationExecutionResult source = filterService.ValidateDevicesForFU(deviceId, SubOperationType.FUValidateDeviceAvailability);

            logger.LogDebug($"UpgradeDevice device ID=<{deviceId}>, ValidateDevicesForFU() finished");


            if (source != null)
            {
                source.OperationOutputResult = service.GetOperationResult(
                    deviceId,
                    new FirmwareUpgradeResultModel(source.StatusInfo, fwUpgradeInfo.Category,
                        fwUpgradeInfo.Version), source.Status, fwUpgradeInfo, string.Empty);
                return source;
            }

            DeviceAdaptorParams deviceAdaptorParams = service.GetAddaptorsParams(deviceId);
            logger.LogDebug($"UpgradeDevice device ID=<{deviceId}>, DeviceController.GetController");
            IDeviceController deviceController = DeviceController.GetController(deviceAdaptorParams);

            bool isDeviceConnected = false;
            // The connection is probed only when IsSameDevice accepts the adaptor params;
            // otherwise isDeviceConnected stays false and the device is reported as unreachable.
            if (DeviceIdentifier.IsSameDevice(deviceAdaptorParams))
            {
                logger.LogDebug($"UpgradeDevice device ID=<{deviceId}>, IsSameDevice() returned true");
                isDeviceConnected = deviceController.IsDeviceConnected(logger);
            }

            logger.LogDebug($"UpgradeDevice device ID=<{deviceId}>, IsDeviceConnected() returned {isDeviceConnected}");

            if (!isDeviceConnected)
            {
                logger.LogWarning("UpgradeDevice ip=<{0}>, device is not connected", deviceAdaptorParams.IpAddress);

                // The device is marked as Error before returning, and unlike the other early
                // failures this result leaves the retry settings in force.
                service.UpdateDeviceStatus(deviceId, DeviceStatus.Error);

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,

                    StatusInfo = OperationStatusInfo.DeviceUnreachable,

                    OperationOutputResult = service.GetOperationResult(deviceId,
                        new FirmwareUpgradeResultModel(OperationStatusInfo.DeviceUnreachable, fwUpgradeInfo.Category, fwUpgradeInfo.Version),
                                                                                            OperationExecutionStatus.Failed, fwUpgradeInfo, string.Empty),
                    ContinueTargetExecutionChain = true
                };
            }

            // An empty raw Parameters string fails without retry, and this check runs only after
            // the connection check has passed.
            if (string.IsNullOrEmpty(nwdlFilePath))
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,

                    StatusInfo = OperationStatusInfo.DeviceFwuFail,

                    OperationOutputResult = service.GetOperationResult(deviceId,
                        new FirmwareUpgradeResultModel(OperationStatusInfo.DeviceFwuFail, fwUpgradeInfo.Category, fwUpgradeInfo.Version),
                                                                                            OperationExecutionStatus.Failed, fwUpgradeInfo, string.Empty),
                    IgnoreRetrySettings = true,
                    ContinueTargetExecutionChain = true
                };
            }

            // The service reports progress as an int, and each value goes through
            // UpdateOperationProgress before it reaches the worker's callback.
            FirmwareUpgradeResultModel upgradeResult = await this.service.UpgradeFirmware(deviceId, fwUpgradeInfo, (x) =>
            {
                this.UpdateOperationProgress(x, operationProgressUpdateCallback);
            });

            // Any status other than OperationSuccessfullyCompleted fails the operation, carrying
            // the service's own status and the serialized AgentInfo into the result.
            if (upgradeResult.Status != OperationStatusInfo.OperationSuccessfullyCompleted)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,

                    StatusInfo = upgradeResult.Status,

                    OperationOutputResult = service.GetOperationResult(deviceId, upgradeResult, OperationExecutionStatus.Failed,
                        fwUpgradeInfo, Newtonsoft.Json.JsonConvert.SerializeObject(upgradeResult.AgentInfo)),
                    ContinueTargetExecutionChain = true
                };
            }

            // Runs only after the service has reported success, and passes in the controller
            // obtained for this device.
            fwHelper.UpdateDeviceFirmware(deviceId, deviceController);

            // Holds the thread for a fixed 90 seconds before Completed is reported and the success
            // result is returned.
            Thread.Sleep(TimeSpan.FromSeconds(90));

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Success,

                StatusInfo = OperationStatusInfo.OperationSuccessfullyCompleted,

                OperationOutputResult = service.GetOperationResult(deviceId, upgradeResult, OperationExecutionStatus.Success, fwUpgradeInfo, Newtonsoft.Json.JsonConvert.SerializeObject(upgradeResult.AgentInfo))
            };
        }

        private void UpdateOperationProgress(int percent, WorkerDependendController<T>.OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // Enum.IsDefined checks the exact numeric value, so a percent of 42 is dropped unless
            // OperationProgressState has a member whose value is 42; only values that match a
            // defined state reach the callback.
            if (Enum.IsDefined(typeof(OperationProgressState), percent))
            {
                operationProgressUpdateCallback(new OperationProgressDetails { Progress = (OperationProgressState)percent });
            }
        }
    }
}
