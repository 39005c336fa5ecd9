/*
 * Carries out gateway device tasks for a worker: it checks the operation's target, picks device
 * registration or face data push by operation type, and turns the outcome into an
 * OperationExecutionResult. Both task paths get adaptor parameters from the injected service,
 * build a device controller from them, and stop early when the device is not reachable. In that
 * case the device is marked offline and a no-retry connectivity failure is returned. Otherwise the
 * service does the work while forwarding progress to the caller's callback, and progress is then
 * set to Processing100.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.GatewayDeviceRegistration.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;

namespace OBROVIK.Worker.GatewayDeviceRegistration.Controllers
{
    /// <summary>
    /// T is the concrete derived controller, so the base class and ILogger&lt;T&gt; are typed to
    /// that subclass.
    /// </summary>
    public abstract class GatewayDeviceRegistrationWorkerController<T> : WorkerDependendController<T> where T : GatewayDeviceRegistrationWorkerController<T>
    {
        private readonly IGatewayDeviceRegistrationWorkerService service;

        private readonly IAuditLogManager _auditLogManager;

        protected GatewayDeviceRegistrationWorkerController(
            IRequestContainer requestContainer,
            ILogger<T> logger,
            IGatewayDeviceRegistrationWorkerService service,
            IAuditLogManager auditLogManager) 
            : base(requestContainer, logger)
        {
            this.service = service;
            _auditLogManager = auditLogManager;
        }

        /// <summary>
        /// An empty target or an unknown operation type fails with IgnoreRetrySettings set; every
        /// other case takes its result from RegisterDevice or PostDeviceData.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug($"{nameof(GatewayDeviceRegistrationWorkerController<T>)}.{nameof(ExecuteRequestedOperation)}() started.");
            OperationExecutionResult result = null;
            // Target is the device id used by both paths, so a null or empty value is rejected
            // before any service call; this case is audited as a failed registration.
            if (string.IsNullOrEmpty(operationDetails.Target))
            {
                result = CreateOperationExecutionResult(OperationExecutionStatus.Failure, OperationStatusInfo.ValidationError, true);
                logger.LogDebug($"{nameof(GatewayDeviceRegistrationWorkerController<T>)}.{nameof(ExecuteRequestedOperation)}() returned {result}"  );
                _auditLogManager.WriteEvent("admin", AuditEventType.RegisterDevice, AuditOutcome.Failure, new[] { "Gateway" });
                return result;
            }

            switch (operationDetails.OperationType)
            {
                case OperationType.DeviceRegistration:
                result = RegisterDevice(operationDetails, operationProgressUpdateCallback);
                break;
                case OperationType.DhFaceDataPush:
                result = PostDeviceData(operationDetails, operationProgressUpdateCallback);
                break;
                default:
                // Built directly rather than through CreateOperationExecutionResult, so
                // OperationOutputResult stays unset, nothing is audited, and the closing debug log
                // is skipped.
                return new OperationExecutionResult { Status = OperationExecutionStatus.Failure, StatusInfo= OperationStatusInfo.UnknownOperation, IgnoreRetrySettings = true };
            }

            logger.LogDebug($"{nameof(GatewayDeviceRegistrationWorkerController<T>)}.{nameof(ExecuteRequestedOperation)}() returned {result}");
            return result;
        }

        /// <summary>
        /// Face data push path; unlike RegisterDevice, it writes an audit event only when the
        /// device is not connected, not for the service's outcome.
        /// </summary>
        private OperationExecutionResult PostDeviceData(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var deviceId = operationDetails.Target;
            logger.LogDebug($"Post device data {deviceId}");

            var adaptorParams = service.GetAdaptorsParams(deviceId);
            var deviceController = DeviceController.GetController(adaptorParams);

            // Connectivity is checked before the service is called; on failure the device status
            // becomes OffLine and the result passes ignoreRetry true.
            if (!deviceController.IsDeviceConnected(logger))
            {
                logger.LogWarning("Registering ip=<{0}>, device is not connected", adaptorParams.IpAddress);
                service.UpdateDeviceStatus(deviceId, DeviceStatus.OffLine);
                _auditLogManager.WriteEvent("admin", AuditEventType.RegisterDevice, AuditOutcome.Failure, new[] { "Gateway" });
                return CreateOperationExecutionResult(OperationExecutionStatus.Failure, OperationStatusInfo.DeviceConnectivityError, true);
            }

            // The lambda adapts the callback delegate to the Action the service expects, so
            // service progress reaches the caller.
            var result = service.PostDataToDORDALIX(deviceId, deviceController, (progress) => operationProgressUpdateCallback.Invoke(progress));

            // Sent after the service returns, whatever its outcome, so the caller always sees
            // completion.
            operationProgressUpdateCallback.Invoke(new OperationProgressDetails() { Progress = OperationProgressState.Processing100 });

            // Only Successful counts as success; any other status info from the service becomes a
            // Failure that keeps that status info, with IgnoreRetrySettings false.
            if (result == OperationStatusInfo.Successful)
            {
                return CreateOperationExecutionResult(OperationExecutionStatus.Successful, result);
            }
            return CreateOperationExecutionResult(OperationExecutionStatus.Failure, result);
        }

        /// <summary>
        /// Same connect-then-delegate flow as PostDeviceData, but it audits both the success and
        /// the failure of the service call.
        /// </summary>
        private OperationExecutionResult RegisterDevice(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var deviceId = operationDetails.Target;
            logger.LogDebug($"Register {deviceId}");

            var adaptorParams = service.GetAdaptorsParams(deviceId);
            var deviceController = DeviceController.GetController(adaptorParams);
            
            if (!deviceController.IsDeviceConnected(logger))
            {
                logger.LogWarning("Registering ip=<{0}>, device is not connected", adaptorParams.IpAddress);
                service.UpdateDeviceStatus(deviceId, DeviceStatus.OffLine);
                _auditLogManager.WriteEvent("admin", AuditEventType.RegisterDevice, AuditOutcome.Failure, new[] { "Gateway" });
                return CreateOperationExecutionResult(OperationExecutionStatus.Failure, OperationStatusInfo.DeviceConnectivityError, true);
            }

            var result = service.RegisterDevice(deviceId, deviceController, (progress) => operationProgressUpdateCallback.Invoke(progress));
            
            operationProgressUpdateCallback.Invoke(new OperationProgressDetails() {Progress = OperationProgressState.Processing100});
            if (result == OperationStatusInfo.Successful)
            {
                _auditLogManager.WriteEvent("admin", AuditEventType.RegisterDevice, AuditOutcome.Success, new[] { "Gateway" });
                return CreateOperationExecutionResult(OperationExecutionStatus.Successful, result);
            }
            _auditLogManager.WriteEvent("admin", AuditEventType.RegisterDevice, AuditOutcome.Failure, new[] { "Gateway" });
            return CreateOperationExecutionResult(OperationExecutionStatus.Failure, result);
        }

        /// <summary>
        /// Wraps the status in a single sub-operation entry. The cast to OperationStatus converts
        /// by underlying numeric value, so each OperationExecutionStatus maps to the
        /// OperationStatus member with the same number.
        /// </summary>
        private OperationExecutionResult CreateOperationExecutionResult(OperationExecutionStatus status, OperationStatusInfo statusInfo, bool ignoreRetry = false, bool continueExecutionChain = false)

        {
            return new OperationExecutionResult
            {
                Status = status,
                StatusInfo = statusInfo,
                IgnoreRetrySettings = ignoreRetry,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult
                        {
                            // The type is fixed, so results from the data push path are also
                            // reported as DeviceRegistration.
                            Type = SubOperationType.DeviceRegistration,
                            Result = (OperationStatus)status,
                            Reason = statusInfo,
                        }
                    },
                }
            };
        }
    }
}
