/*
 * Handles one device registration or unregistration request for a worker. It checks the target
 * device id, then fetches the device's adaptor parameters from the worker service, builds a device
 * controller from them and asks that controller for the device status. The request fails early for
 * an empty target, for a brand that is not Jalrovik, or for a device that is not connected;
 * otherwise the service performs the operation. Every outcome is returned as an
 * OperationExecutionResult with a single DeviceInitialization sub-operation. The empty-target,
 * service-failure and success paths also write an audit event.
 */
using System;
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Filtter;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.DeviceRegistration.Services.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Models;

namespace OBROVIK.Worker.DeviceRegistration.Controllers
{
    /// <summary>
    /// The self-referencing type parameter lets the injected ILogger be typed by the concrete
    /// subclass.
    /// </summary>
    public abstract class DeviceRegistrationWorkerController<T> : WorkerDependendController<T> where T : DeviceRegistrationWorkerController<T>
    {
        /// <summary>
        /// Used for three things: the adaptor lookup, persisting a not-connected status, and the
        /// register or unregister call itself.
        /// </summary>
        private IDeviceRegistrationWorkerService service;

        private IAuditLogManager _auditLogManager;

        protected DeviceRegistrationWorkerController(IRequestContainer requestContainer, ILogger<T> logger, IDeviceRegistrationWorkerService service, IAuditLogManager auditLogManager)
            : base(requestContainer, logger)
        {
            this.service=service;
            this._auditLogManager=auditLogManager;
        }

        /// <summary>
        /// Returns at the first failing check, and the stopwatch time is logged only when the
        /// operation completes.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            OperationType operationType = operationDetails.OperationType;
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            logger.LogDebug(
                $"ExecuteRequestedOperation() OperationType={operationDetails.OperationType}; Target={operationDetails.Target};" + 
                $"TargetType={operationDetails.TargetType}, StartTime={System.DateTime.Now.ToString("yyyy - MM - dd HH: mm:ss.fff")}");
            
            // Only null and empty strings fail here, so a whitespace-only id passes on to the
            // adaptor lookup.
            switch(operationDetails.Target) {
                case null:
                case "":
                    logger.LogDebug($"ExecuteRequestedOperation(): operationDetails.Target is empty: OperationType={operationDetails.OperationType}");
                    _auditLogManager.WriteEvent("admin", AuditEventType.DeviceRegister, AuditOutcome.Failure, "Direct");
                    // Marked IgnoreRetrySettings, and unlike the brand and connection failures it
                    // is written to the audit log before any device is contacted.
                    return new OperationExecutionResult {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OperationStatusInfo.BadMessageParameter,
                        IgnoreRetrySettings = true,
                        OperationOutputResult = new OperationDetailedJSONResult 
                        {
                            SubOperation = new[] { new SubOperationDetailedJSONResult 
                            { 
                                Type = SubOperationType.DeviceInitialization,
                                Result = OperationStatus.Failed,
                                Reason = OperationStatusInfo.BadMessageParameter,
                            }},
                        },
                    };
            }

            logger.LogDebug($"ExecuteRequestedOperation(): GetAddaptorsParams: {operationDetails.OperationType}, {operationDetails.Target}");
            
            DeviceAdaptorParams @params = service.GetAddaptorsParams(operationDetails.Target);

            logger.LogDebug($"ExecuteRequestedOperation(): GetController: {operationDetails.OperationType}, {operationDetails.Target}");
            var deviceController = DeviceController.GetController(@params);

            logger.LogDebug($"ExecuteRequestedOperation(): GetDeviceStatus: {operationDetails.OperationType}, {operationDetails.Target}");
            // The status is queried before the brand check, so every device with a non-empty
            // target is probed, even one that is then rejected as a non-Jalrovik brand.
            var deviceStatus = deviceController.GetDeviceStatus();

            logger.LogDebug($"ExecuteRequestedOperation(): GetDeviceStatus={deviceStatus}: {operationDetails.OperationType}, {operationDetails.Target}");

            //
            // Okay this is strange plaec to filter out non-jalrovik devices. 
            // However, we already wrote code here so this is the place for this filtering
            //

            if (!DeviceFilterInfo.IsJalrovik(@params.BrandName)) {
                logger.LogDebug($"ExecuteRequestedOperation(): Not Jalrovik, {@params.BrandName}: {operationDetails.OperationType}, {operationDetails.Target}");
                // Sets both IgnoreRetrySettings and ContinueTargetExecutionChain, and stores no
                // device status through the service.
                return new OperationExecutionResult {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.NotJalrovikBrand,
                    OperationOutputResult = new OperationDetailedJSONResult 
                    {
                        SubOperation = new[] { new SubOperationDetailedJSONResult 
                        { 
                            Type = SubOperationType.DeviceInitialization,
                            Result = OperationStatus.Failed,
                            Reason = OperationStatusInfo.NotJalrovikBrand,
                        }},
                    },                    IgnoreRetrySettings = true,
                    ContinueTargetExecutionChain = true,
                };
            }

             
            if(deviceStatus==Utility.DomainModel.Device.Enums.DeviceStatus.Not_Connected) {
                logger.LogWarning("ExecuteRequestedOperation ip=<{0}>, device is not connected", @params.IpAddress);
                // This is the only path that persists the probed status, and its result leaves
                // IgnoreRetrySettings and ContinueTargetExecutionChain unset.
                this.service.UpdateDeviceStatus(operationDetails.Target, deviceStatus);
                return new OperationExecutionResult {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.PrintingPortConnectFailed,
                    OperationOutputResult = new OperationDetailedJSONResult 
                    {
                        SubOperation = new[] { new SubOperationDetailedJSONResult 
                        { 
                            Type = SubOperationType.DeviceInitialization,
                            Result = OperationStatus.Failed,
                            Reason = OperationStatusInfo.PrintingPortConnectFailed,
                        }},
                    },
                };
            }


            // Execute current operation.
            OperationStatusInfo result =  OperationStatusInfo.UnknownDamnIt;

            // Any other operation type calls neither service method, so result stays UnknownDamnIt
            // and the request takes the failure path below.
            if (operationType == OperationType.RegisterDevice)
            {
                result = service.RegisterDevice(operationDetails.Target, @params, operationDetails.Parameters);
            }
            else if (operationType == OperationType.UnregisterDevice)
            {
                result = service.UnregisterDevice(operationDetails.Target, @params, operationDetails.Parameters);
            }
            
            // Any status other than NoError counts as failure, and the service's status becomes
            // both StatusInfo and the sub-operation Reason.
            if (result!=OperationStatusInfo.NoError) {
                _auditLogManager.WriteEvent("admin", AuditEventType.DeviceRegister, AuditOutcome.Failure, "Direct");
                return new OperationExecutionResult {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = result,
                    ContinueTargetExecutionChain = true,
                    OperationOutputResult = new OperationDetailedJSONResult 
                    {
                        SubOperation = new[] { new SubOperationDetailedJSONResult 
                        { 
                            Type = SubOperationType.DeviceInitialization,
                            Result = OperationStatus.Failed,
                            Reason = result,
                        }},
                    },
                };
            }

            // Progress is reported as completed only after the service returned NoError, and
            // before the result is built and audited.
            operationProgressUpdateCallback(new OperationProgressDetails
            {
                Progress = OperationProgressState.Completed,
            });

            var executionResult = new OperationExecutionResult {
                Status = OperationExecutionStatus.Completed,
                StatusInfo = result,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[] { new SubOperationDetailedJSONResult
                    {
                        Type = SubOperationType.DeviceInitialization,
                        Result = OperationStatus.Completed,
                        Reason = result,
                    }},
                },
            };

            // All three audit calls name the actor "admin" and the source "Direct" with
            // AuditEventType.DeviceRegister, whether the operation was registration or
            // unregistration.
            _auditLogManager.WriteEvent("admin", AuditEventType.DeviceRegister, AuditOutcome.Success, "Direct");

            stopWatch.Stop();

            logger.LogDebug($"ExecuteRequestedOperation device registration operation={operationDetails.OperationType}, time={stopWatch.Elapsed.TotalSeconds}");

            return executionResult;
        }

    }
}
