/*
 * Runs one requested operation against a single device and turns the outcome into an
 * OperationExecutionResult. ExecuteRequestedOperation first rejects deleted devices and sends
 * SetDeviceProperties straight to the service. Every other operation connects through a device
 * controller, reads the live status, stores it, and then routes by operation type to a handler.
 * Each handler reads from the device, reports Commit progress, writes through the shared
 * IDeviceWorkerService, and reports Completed. Where it builds one, a handler returns a JSON
 * polling result of tracked changes, computed by comparing the previously stored values with the
 * new ones.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.Analytics.TonerPrediction;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Certificates;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Counters;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Certificates.Exceptions;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Device.Filtter;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Device.Services;
using Newtonsoft.Json;
using OBROVIK.Service.Device.Filters;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Worker.Device.Controllers
{
    /// <summary>
    /// Abstract base for device workers. The self-referencing constraint on T lets a derived
    /// controller pass its own ILogger&lt;T&gt; to the base. Every handler below sends its device
    /// reads and database writes through the single service instance.
    /// </summary>
    public abstract class DeviceWorkerController<T> : WorkerDependendController<T>
        where T : DeviceWorkerController<T>
    {
        /// <summary>
        /// Gateway for all persisted device state used here: the deleted flag, adaptor parameters,
        /// stored status, toners, counters, alerts, certificates, location, authentication mode and
        /// general properties.
        /// </summary>
        private readonly IDeviceWorkerService service;

        public DeviceWorkerController(
            IRequestContainer requestContainer,
            IDeviceWorkerService service,
            ILogger<T> logger)
            : base(requestContainer, logger)
        {
            this.service = service;
        }

        /// <summary>
        /// The checks run in a fixed order: deleted device, then SetDeviceProperties, then the
        /// status refresh, then the status-only operation, then the offline gate, and finally
        /// dispatch. The order matters because each later step assumes the earlier ones have
        /// passed. For example, an offline device asked for counters still has its status refreshed
        /// and stored before the method fails.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback progressCallBack)
        {
            // Elapsed time is logged only at the end of the dispatch path. The early returns for
            // deleted, SetDeviceProperties, status-only, offline and unknown types skip that log.
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            logger.LogDebug(
                "ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2}, StartTime={3}",
                operationDetails.OperationType,
                operationDetails.Target,
                operationDetails.TargetType,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // Target carries the device id for every operation type handled in this method.
            var deviceId = operationDetails.Target;
            // Checked before anything else, so a deleted device is never contacted and cannot be
            // changed, even through SetDeviceProperties.
            if (service.IsDeviceDeleted(deviceId))
            {
                logger.LogWarning(
                    "ExtractGeneralDeviceProperties deviceId=<{0}>, device is not connected is deleted",
                    deviceId);
                return TaskResultHelper.GetErrorResult(SubOperationType.DeviceProperties, OperationStatusInfo.DeviceIsDeleted);
            }

            // Handled before any controller is built. The change goes through the service alone,
            // so no controller is created and the status refresh below is skipped.
            if (operationDetails.OperationType == OperationType.SetDeviceProperties)
            {
                return SetDeviceProperties(deviceId, operationDetails.Parameters, progressCallBack);
            }

            // Adaptor parameters come from storage. The controller built from them reads the live
            // status once, and that status is shared by every handler below.
            var adaptorParams = service.GetAddaptorsParams(deviceId);
            IDeviceController controller = DeviceController.GetController(adaptorParams);
            var currStatus = controller.GetDeviceStatus();
            // Read before UpdateDeviceStatus below writes the new value. This way the tracker
            // compares the previously stored status with the live one.
            var oldStatus = service.GetDeviceStatus(deviceId);
            // Update tracking statuses
            var trackedStatusResult = new TrackedStatusesExtractor()
                .ExtractChangedProperties(oldStatus, currStatus);
            // The live status is persisted for every operation that gets this far, including
            // operations that then fail because the device is offline.
            service.UpdateDeviceStatus(deviceId, currStatus);

            // Status-only operation: all the work is already done above. It returns success with
            // the tracked status changes serialized as JSON.
            if (operationDetails.OperationType == OperationType.UpdateDeviceStatus)
            {
                logger.LogDebug($"ExecuteRequestedOperation() device status is {currStatus}");
                // The JSON is placed in AdditionalParams under the enum name of
                // SubOperationType.DeviceProperties, the same key the offline branch uses.
                var pollingJobResult = PollingJobResult.Create(PollingCategory.Status);
                pollingJobResult.JobResult = trackedStatusResult;
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Succeeded,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        SubOperation = new[]
                        {
                            new SubOperationDetailedJSONResult() { Type = SubOperationType.DeviceProperties, Result = OperationStatus.Succeeded }
                        },
                        AdditionalParams = new Dictionary<String, String> { { SubOperationType.DeviceProperties.ToString(), pollingJobResult.AsJson() } }
                    }
                };
            }
            
            // An offline device fails every remaining operation except the two alert types. Those
            // still run so that ExtractDeviceAlerts can merge an empty alert set with the offline
            // status.
            if (currStatus == DeviceStatus.Offline &&
                operationDetails.OperationType != OperationType.ExtractDeviceAlerts &&
                operationDetails.OperationType != OperationType.PollingDeviceAlerts)
            {
                logger.LogWarning("ExtractGeneralDeviceProperties ip=<{0}>, device is not connected", adaptorParams.IpAddress); ;
                // Even on failure the tracked status changes are attached, so a transition to
                // offline is still reported to the caller.
                var pollingJobResult = PollingJobResult.Create(PollingCategory.Status);
                pollingJobResult.JobResult = trackedStatusResult;
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.DeviceStatusOffline,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        SubOperation = new[]
                        {
                            new SubOperationDetailedJSONResult() { Type = SubOperationType.DeviceProperties, Result = OperationStatus.Failed }
                        },
                        AdditionalParams = new Dictionary<String, String> { { SubOperationType.DeviceProperties.ToString(), pollingJobResult.AsJson() } },
                    }
                };
            }

            OperationExecutionResult operationResult;
            // Each polling type and its extract counterpart call the same handler. The polling
            // variants pass true as pollingJobOperation, and the extract variants leave it null
            // for the extractors to interpret.
            switch (operationDetails.OperationType)
            {
                case OperationType.PollingGeneralProperties:
                    operationResult = ExtractGeneralDeviceProperties(
                        deviceId,
                        adaptorParams,
                        controller,
                        trackedStatusResult,
                        progressCallBack,
                        currStatus,
                        true); break;
                case OperationType.ExtractDeviceProperties:
                    operationResult = ExtractGeneralDeviceProperties(
                        deviceId,
                        adaptorParams,
                        controller,
                        trackedStatusResult,
                        progressCallBack,
                        currStatus); break;
                // Toner handlers receive only the IP address for logging and extraction, not the
                // full adaptor parameters.
                case OperationType.PollingTonerLevel:
                    operationResult = ExtractTonerLevel(
                        deviceId,
                        adaptorParams.IpAddress,
                        controller,
                        progressCallBack,
                        trackedStatusResult,
                        true); break;
                case OperationType.ExtractTonerLevel:
                    operationResult = ExtractTonerLevel(
                        deviceId,
                        adaptorParams.IpAddress,
                        controller,
                        progressCallBack,
                        trackedStatusResult); break;
                // Counters are the only extraction here that also receives the full adaptor
                // parameters alongside the controller.
                case OperationType.PollingDeviceCounters:
                    operationResult = ExtractDeviceCounters(
                        deviceId,
                        adaptorParams.IpAddress,
                        controller,
                        adaptorParams,
                        progressCallBack, 
                        trackedStatusResult,
                        true); break;
                case OperationType.ExtractCounters:
                    operationResult = ExtractDeviceCounters(
                        deviceId,
                        adaptorParams.IpAddress,
                        controller,
                        adaptorParams,
                        progressCallBack,
                        trackedStatusResult); break;
                // Alerts receive the live status instead of the tracked status changes, because
                // the handler must decide whether to query the device at all.
                case OperationType.PollingDeviceAlerts:
                    operationResult = ExtractDeviceAlerts(
                        deviceId,
                        adaptorParams.IpAddress,
                        controller,
                        progressCallBack, 
                        currStatus,
                        true); break;
                case OperationType.ExtractDeviceAlerts:
                    operationResult = ExtractDeviceAlerts(
                        deviceId,
                        adaptorParams.IpAddress,
                        controller,
                        progressCallBack, currStatus); break;
                // The raw Parameters string is used as the location value as-is, with no parsing.
                case OperationType.SetDeviceLocation:
                    operationResult = SetDeviceLocation(
                        deviceId,
                        adaptorParams.IpAddress,
                        controller,
                        operationDetails.Parameters,
                        progressCallBack); break;
                // Certificates are read through their own extractor built from the adaptor
                // parameters. The shared controller is not passed.
                case OperationType.ExtractDeviceCertificates:
                    operationResult = ExtractDeviceCertificates(
                        deviceId, adaptorParams, progressCallBack); break;
                // The controller is handed to the service, which performs both the read and the
                // storage for the authentication mode.
                case OperationType.UpdateAuthenticationMode:
                    operationResult = UpdateDeviceAuthenticationMode(
                        deviceId,
                        controller,
                        progressCallBack);
                    break;
                // Unknown types return before the timing log. The device status has already been
                // stored by this point.
                default:
                    logger.LogDebug(
                        "No matching operation type found for OperationType = {0}, deviceId={1}",
                        operationDetails.OperationType,
                        deviceId);
                    return TaskResultHelper.GetInvalidOperationType();
            }

            // Only polling operations that failed with StatusInfo DeviceIsOffline or UnableConnect
            // are raised to error level here. Extract operations and other failure kinds rely on
            // the handlers' own logging.
            if(operationDetails.OperationType == OperationType.PollingDeviceAlerts ||
               operationDetails.OperationType == OperationType.PollingDeviceCounters || 
               operationDetails.OperationType == OperationType.PollingGeneralProperties || 
               operationDetails.OperationType == OperationType.PollingTonerLevel)
                if(operationResult.Status == OperationExecutionStatus.Failed)
                    if (operationResult.StatusInfo == OperationStatusInfo.DeviceIsOffline ||
                        operationResult.StatusInfo == OperationStatusInfo.UnableConnect)
                        logger.LogError($"Polling job failed operation={operationDetails.OperationType}, status info={operationResult.StatusInfo}");
            
            stopWatch.Stop();
            // Elapsed time is logged in seconds, measured from the start of the method and
            // including device and database calls.
            logger.LogDebug($"ExecuteRequestedOperation device properties operation={operationDetails.OperationType}, time={stopWatch.Elapsed.TotalSeconds}");

            return operationResult;
        }

#region ExtractTonerLevel
        /// <summary>
        /// Reads the current toners from the device, stores them, and reports the changes since the
        /// last stored toners. Commit is reported between the device read and the database writes,
        /// and Completed after the update succeeds. The trackedStatusResult parameter is not used
        /// in this handler.
        /// </summary>
        private OperationExecutionResult ExtractTonerLevel(
            string deviceId,
            String ip,
            IDeviceController controller,
            OperationProgressUpdateCallback operationProgressUpdateCallback,
            IEnumerable<PropertyChangedInfo> trackedStatusResult,
            bool? pollingJobOperation = null)
        {
            logger.LogDebug(
                "ExtractTonerLevel() deviceId = {0}, ip = {1}",
                deviceId,
                ip);

            // The boolean read from the controller with these arguments is passed to
            // TonersExtractor unchanged.
            var tonerLevelSupported = controller.GetBoolProperty(5006, "color");
            Toners currentToners = new TonersExtractor(controller, ip, tonerLevelSupported).ExtractProperties(pollingJobOperation);

            // Null signals a failed device read. Nothing is stored and no progress is reported in
            // that case.
            if (currentToners == null)
            {
                logger.LogDebug(
                    "ExtractTonerLevel() Failed to retrieve device toners deviceId = {0}, ip ={1}",
                    deviceId,
                    ip);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, "Extraction toners from device was failed");
            }
             
            // Commit is reported only after the device read has succeeded, just before the
            // database work begins.
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Commit } );

            // The previous toners are fetched before UpdateDeviceToners replaces them, because
            // they are the baseline for the change report.
            var oldToners = service.GetLastDeviceToners(deviceId);

            // Receives the same toner object that is saved next. No result is checked, so this
            // call never stops the update.
            service.AddTonerPeriodicDays(deviceId, currentToners);
            
            if (!service.UpdateDeviceToners(deviceId, currentToners))
            {
                logger.LogDebug("ExtractTonerLevel() Failed to update device toners in the DB");
                // The trailing true appears in every database-failure branch in this controller.
                // Device-read failures call GetUnknownError without it.
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, "Updating device toners in the DB failed", true);
            }

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });

            // With no stored toners there is nothing to compare. Success therefore carries a null
            // payload instead of a polling result.
            if(oldToners == null)
            {
                return TaskResultHelper.GetOkResult(SubOperationType.DeviceProperties, null);
            }

            var tonersExtractor = new TrackedTonersExtractor();
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Toners);
            pollingJobResult.JobResult = tonersExtractor.ExtractChangedProperties(oldToners, currentToners);

            // Only the toner changes are reported here. The status changes computed by the caller
            // are not merged into this result.
            return TaskResultHelper.GetOkResult(SubOperationType.DeviceProperties, pollingJobResult.AsJson());
        }

#endregion

#region ExtractGeneralDeviceProperties
        /// <summary>
        /// Reads general properties from the device and fills in the live status and registration
        /// state. It then stores the properties and reports property changes together with the
        /// status changes. Commit is reported after the device read and the optional registration
        /// query. Completed is reported once the properties are stored.
        /// </summary>
        private OperationExecutionResult ExtractGeneralDeviceProperties(
            string deviceId,
            DeviceAdaptorParams parameters,
            IDeviceController controller,
            IEnumerable<PropertyChangedInfo> trackedStatusResult,
            OperationProgressUpdateCallback operationProgressUpdateCallback, 
            DeviceStatus deviceStatus,
            bool? pollingJobOperation = null)
        {
            String ip = parameters.IpAddress;
            logger.LogDebug("ExtractGeneralDeviceProperties: " + deviceId + " " + ip + " ...");
            GeneralDeviceExtractionProperties currentProperties = new GeneralPropertiesExtractor(
                controller, ip)
                .ExtractProperties(pollingJobOperation);

            if (currentProperties == null)
            {
                logger.LogDebug(
                    "ExtractGeneralDeviceProperties() Failed to retrieve the properties deviceId = {0}, ip ={1}",
                    deviceId,
                    ip);
                return TaskResultHelper.GetUnknownError(
                    SubOperationType.DeviceProperties,
                    "Extraction properties from device was failed");
            }

            // Device status shold be initualized here to perform correct UpdateDeviceAcquisitionPlans()
            currentProperties.DeviceStatus = deviceStatus;

            // Null means the registration state is unknown and the stored value is kept. The query
            // runs only for brands matched by IsJalrovik whose controller is not a
            // UsbDeviceController.
            bool? isRegistered = null;
            if (DeviceFilterInfo.IsJalrovik(parameters.BrandName) && !(controller is UsbDeviceController))
            {
                // request device to know if it is device was deactivated outside
                isRegistered = IsDeviceRegistered(deviceId, parameters);
            }
            logger.LogDebug("ExtractGeneralDeviceProperties: " + deviceId + " " + ip + " IsDeviceRegistered: " + isRegistered);
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Commit });

            // Read before the update so the stored values can serve as the comparison baseline.
            // They also supply IsRegistered when the query was skipped or failed.
            GeneralDeviceExtractionProperties oldProperties = service.GetGeneralDeviceProperties(deviceId);
            GeneralDeviceExtractionProperties tmpProperties = currentProperties;
            // For example, an unmatched brand leaves isRegistered null and the stored IsRegistered
            // is carried forward. A query answering false overwrites the stored value with false.
            currentProperties.IsRegistered = isRegistered.HasValue ? isRegistered.Value : oldProperties.IsRegistered;

            if (!service.UpdateGeneralDeviceProperties(deviceId, currentProperties))
            {
                logger.LogDebug(
                    "ExtractGeneralDeviceProperties() Failed to update the properties in the DB deviceId = {0}, ip ={1}",
                    deviceId,
                    ip);
                return TaskResultHelper.GetUnknownError(
                    SubOperationType.DeviceProperties,
                    "Update device properties in DB was failed",
                    true);
            }
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });

            var extractor = new TrackedGeneralInfoExtractor();
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Status);
            // The change list is materialized with ToList so the status changes can be appended to
            // it.
            var changedProperties = extractor
                .ExtractChangedProperties(oldProperties, tmpProperties)
                .ToList();

            // The status changes computed in ExecuteRequestedOperation are appended, so one
            // Status-category result carries both property and status changes.
            changedProperties.AddRange(trackedStatusResult);
            
            pollingJobResult.JobResult = changedProperties;

            logger.LogDebug("ExtractGeneralDeviceProperties: " + deviceId + " " + ip + " completed");
            return TaskResultHelper.GetOkResult(SubOperationType.DeviceProperties, pollingJobResult.AsJson());
        }

        /// <summary>
        /// Asks the registration controller for the device's registration state, using the adaptor
        /// parameters, the device id and the credentials built below. Returns true or false from
        /// the reported status, or null when GetController throws DeviceRegistrationException.
        /// Other exception types are not caught here.
        /// </summary>
        private bool? IsDeviceRegistered(string deviceId, DeviceAdaptorParams parameters)
        {
            IDeviceRegistrationController connection = null;
            try
            {
                connection = DeviceRegistrationController
                    .GetController(new RegistrationDevice
                    {
                        AdaptorParams = parameters,
                        Id = deviceId,
                        WsdlCredentials = new RegistrationCredentials
                        {
                            UserName = "<registration-user>",
                            Password = "<registration-password>"
                        }
                    });
            }
            catch (DeviceRegistrationException ex)
            {
                logger.LogError("IsDeviceRegistered cannot get registration status return null (set old value): " + ex);
                // Returning null tells the caller to keep the previously stored IsRegistered
                // value.
                return null;
            }

            // Any status other than Registered counts as not registered.
            return connection.Status == RegistrationStatus.Registered;
        }

#endregion

#region ExtractDeviceCounters
        /// <summary>
        /// Reads counters from the device, stores them, and reports which tracked counters changed.
        /// It follows the same Commit and Completed order as the other extract handlers. There is
        /// no special case for a device without stored counters: whatever GetDeviceCounters returns
        /// goes to the tracker. The trackedStatusResult parameter is not used in the returned
        /// result.
        /// </summary>
        private OperationExecutionResult ExtractDeviceCounters(
            string deviceId,
            String ip,
            IDeviceController controller,
            DeviceAdaptorParams adaptorParams,
            OperationProgressUpdateCallback operationProgressUpdateCallback,
            IEnumerable<PropertyChangedInfo> trackedStatusResult,
            bool? pollingJobOperation = null)
        {
            logger.LogDebug(
                "ExtractDeviceCounters() deviceId = {0}, ip = {1}",
                deviceId,
                ip);

            var currentCounters = new CountersExtractor(deviceId, ip, controller, adaptorParams).ExtractProperties(pollingJobOperation);
            // Null means the device read failed. The same message is logged and returned as the
            // error detail.
            if (currentCounters == null)
            {
                var message = string.Format("ExtractDeviceCounters. Get counters from device failed. DeviceId - {0}, ip={1}", deviceId, ip);
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message);
            }
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Commit });

            // Fetched before UpdateDeviceCounters so the change comparison uses the values stored
            // before this run.
            var oldCounters = service.GetDeviceCounters(deviceId);

            var newCounters = currentCounters;

            if (!service.UpdateDeviceCounters(deviceId, currentCounters))
            {
                var message = string.Format("ExtractDeviceCounters. Save device counters to Db was failed. DeviceId - {0}, ip={1}", deviceId, ip);
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message, true);
            }
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });

            var trackedCountersExtractor = new TrackedCountersExtractor();
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Counters);
            pollingJobResult.JobResult = trackedCountersExtractor.ExtractChangedProperties(oldCounters, newCounters);

            return TaskResultHelper.GetOkResult(SubOperationType.DeviceProperties, pollingJobResult.AsJson());            
        }

#endregion

#region ExtractDeviceAlerts
        /// <summary>
        /// Merges the device's current alerts into storage and reports the alerts that changed.
        /// When the device is offline it is not queried, and an empty alert set is merged with the
        /// offline status so the service can reconcile the stored alerts. Completed is reported
        /// only after the change list is built, later than in the other handlers.
        /// </summary>
        private OperationExecutionResult ExtractDeviceAlerts(
            string deviceId,
            String ip,
            IDeviceController controller,
            OperationProgressUpdateCallback operationProgressUpdateCallback,
            DeviceStatus deviceStatus,
            bool? pollingJobOperation = null)
        {
            logger.LogDebug(
                "ExtractDeviceAlerts() deviceId = {0}, ip={1}",
                deviceId,
                ip);

            var alertsExtractor = new AlertsExtractor(ip, controller);
            DeviceAlertsInfo alerts;

            // Only an online device is queried, because ExecuteRequestedOperation lets offline
            // devices through for alert operations.
            if (deviceStatus != DeviceStatus.Offline)
            {
                alerts = alertsExtractor.ExtractProperties(pollingJobOperation);
                if (alerts == null)
                {
                    var message = string.Format("ExtractDeviceAlerts(). Get alerts from device failed. DeviceId - {0}, ip={1}", deviceId, ip);
                    logger.LogDebug(message);
                    return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message);
                }
            }
            else
            {
                // An empty DeviceAlertsInfo stands for no alerts read from an offline device.
                alerts = new DeviceAlertsInfo();
            }
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Commit });

            List<DeviceAlert> newAlerts, oldAlerts;
            // The merge stores the alerts and returns the lists before and after the merge, so no
            // separate read of the old alerts is needed.
            if (service.MergeAndUpdateDeviceAlerts(deviceId, alerts, deviceStatus, out newAlerts, out oldAlerts) == false)
            {
                var message = string.Format("ExtractDeviceAlerts(). Merge device alerts to Db was failed. DeviceId - {0}, ip={1}", deviceId, ip);
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message, true);
            }            

            var trackedAlertsExtractor = new TrackedAlertsExtractor();
            var pollingJobResult = PollingJobResult.Create(PollingCategory.Alerts);
            pollingJobResult.JobResult = trackedAlertsExtractor.ExtractChangedProperties(oldAlerts, newAlerts);

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });

            return TaskResultHelper.GetOkResult(SubOperationType.DeviceProperties, pollingJobResult.AsJson());            
        }

#endregion

#region ExtractDeviceCertificates
        /// <summary>
        /// Reads the device certificates with a dedicated extractor built from the adaptor
        /// parameters, then stores them along with the protocol constraints. A
        /// CertificateControllerException maps to an error carrying its own OperationResult. Any
        /// other exception maps to an unknown error. Both exception cases return before Commit is
        /// reported.
        /// </summary>
        private OperationExecutionResult ExtractDeviceCertificates(
            string deviceId,
            DeviceAdaptorParams adaptorParams,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug(
                "ExtractDeviceCertificates() deviceId = {0}",
                deviceId);

            var certificatesExtractor = new CertificatesExtractor(deviceId, adaptorParams);

            IEnumerable<OBROVIK.Utility.DomainModel.Device.Certificates.DeviceCertificate> certificates = null;
            try
            {
                certificates = certificatesExtractor.ExtractProperties();
            }
            catch (CertificateControllerException e)
            {
                var message = String.Format("ExtractDeviceCertificates(). CertificateControllerException e - {0}", e);
                logger.LogDebug(message);
                return TaskResultHelper.GetErrorResult(SubOperationType.DeviceProperties, e.OperationResult, message);
            }
            catch (Exception e)
            {
                var message = String.Format("ExtractDeviceCertificates(). Unknown exception e - {0}", e);
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message);
            }
            if (certificates == null)
            {
                var message = String.Format("ExtractDeviceCertificates(). Get certificates from device failed. DeviceId - {0}", deviceId);
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message);
            }

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Commit });
            // The constraints are stored right after the certificates, whether or not the
            // certificate update succeeded. Only the outcome of the certificate update decides the
            // result.
            bool oldDataUpdated = service.UpdateDeviceCertificates(deviceId, certificates);
            service.UpdateProtocolsConstraints(deviceId, certificatesExtractor.GetConstraints());

            if (!oldDataUpdated)
            {
                var message = String.Format("ExtractDeviceCertificates. Save device certificates to Db was failed. DeviceId - {0}", deviceId);
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message, true);
            }
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });
            // The payload is the ToString of the certificate collection, not a polling result.
            return TaskResultHelper.GetOkResult(SubOperationType.DeviceProperties, certificates.ToString());
        }

#endregion

#region SetDeviceLocation
        /// <summary>
        /// Writes the location to the device first, then to the database, with Commit reported in
        /// between. If the database update fails, the device keeps the new location while storage
        /// does not.
        /// </summary>
        private OperationExecutionResult SetDeviceLocation(
            string deviceId,
            String ip,
            IDeviceController controller,
            string location,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug(
                "SetDeviceLocation() deviceId = {0}, ip={1}, location = {2}",
                deviceId, ip, location);

            var locationExtractor = new LocationExtractor(controller, ip);
            // The device write comes first, so a rejected value never reaches the database.
            var locationSetCorrect = locationExtractor.SetProperty(location);
            if (!locationSetCorrect)
            {
                var message = string.Format("SetDeviceLocation. Set Syslocation on device was failed. DeviceId - {0}, ip={1}", deviceId, ip);
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message);
            }
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Commit });
            if (!service.UpdateDeviceLocation(deviceId, location))
            {
                var message = string.Format("SetDeviceLocation. Set Syslocation to Db was failed. DeviceId - {0}, ip={1}", deviceId, ip);
                logger.LogDebug(message);
                return TaskResultHelper.GetUnknownError(SubOperationType.DeviceProperties, message, true);
            }
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });
            // On success the stored location string is returned as the payload.
            return TaskResultHelper.GetOkResult(SubOperationType.DeviceProperties, location);
        }

#endregion

#region SetDeviceProperties
        /// <summary>
        /// Deserializes the JSON parameters into a SetDevicePropertiesRequest and passes it to the
        /// service, whose result is returned unchanged. A JSON null literal deserializes to null
        /// and is rejected as invalid parameters. Malformed JSON throws from JsonConvert and is not
        /// caught here. Only Completed is reported, with no Commit step.
        /// </summary>
        private OperationExecutionResult SetDeviceProperties(
            string deviceId,
            string parameters,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug("SetDeviceProperties() deviceId = {0} parameters = {2}",
                deviceId, parameters);

            var properties = JsonConvert.DeserializeObject<SetDevicePropertiesRequest>(parameters);
            if (properties == null)
            {
                var message = string.Format(
                    "ExecuteRequestedOperation(). Device id - {0}. Invalid parameters - {1}",
                    deviceId,
                    parameters);
                logger.LogWarning(message);
                return TaskResultHelper.GetErrorResult(
                    SubOperationType.DeviceProperties,
                    OperationStatusInfo.InvalidParameters,
                    message);
            }

            var result = service.UpdateDeviceProperties(deviceId, properties);
            // Completed is reported even when the service result is a failure, because the result
            // is not inspected.
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });

            return result;
        }

        /// <summary>
        /// The service receives the controller and performs both the device read and the database
        /// update. On success the result has no OperationOutputResult payload, unlike the other
        /// handlers, which return results built by TaskResultHelper.
        /// </summary>
        private OperationExecutionResult UpdateDeviceAuthenticationMode(
            string deviceId,
            IDeviceController controller,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug($"ExtractDeviceAuthenticationMode() deviceId = {deviceId}");

            if (!service.UpdateDeviceAuthenticationMode(deviceId, controller))
            {
                logger.LogDebug($"ExtractDeviceAuthenticationMode() Failed to update the authentication mode in the DB deviceId = {deviceId}");
                return TaskResultHelper.GetUnknownError(
                    SubOperationType.DeviceProperties,
                    "Update device properties in DB was failed",
                    true);
            }
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Completed });

            return new OperationExecutionResult()
            {
                Status = OperationExecutionStatus.Succeeded
            };
        }

#endregion
    }
}
