/*
 * Base for worker controllers that run task-manager operations. Only DownloadFirmwarePackage is
 * handled; every other operation type gets the invalid-operation result. The firmware path parses
 * JSON parameters, awaits the firmware upgrade service, and turns whatever it returned into a
 * succeeded or failed OperationExecutionResult. Both paths report Completed progress through the
 * callback before returning, so the caller sees the operation finish whether it worked or not.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using CALBETIA.Service.Main.Models;
using CALBETIA.Service.Main.Services.Abstract;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using OBROVIK.Utility.FileStorage.Models;
using Newtonsoft.Json;
using CALBETIA.Service.Main.Services;
using OBROVIK.Utility.Communication.Helpers;

namespace CALBETIA.Service.Main.Controllers
{
    /// <summary>
    /// The self-referencing constraint lets the concrete controller type be passed to the base as
    /// its own logger category.
    /// </summary>
    public abstract class MainWorkerController<T> : WorkerDependendController<T> where T : MainWorkerController<T>
    {
        private readonly IDrsFirmwareUpgradeService _drsFirmwareUpgradeService;

        /// <summary>
        /// Matches any single character other than ASCII letters, digits, dot, underscore and
        /// hyphen, ignoring case. For example, in "fw 1.2!" it matches the space and the
        /// exclamation mark.
        /// </summary>
        public static readonly Regex RegExpression =
            new Regex("[^A-Z0-9._\\-]", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        protected MainWorkerController(IRequestContainer requestContainer, ILogger<T> logger, IDrsFirmwareUpgradeService drsFirmwareUpgradeService)
            : base(requestContainer, logger)
        {
            _drsFirmwareUpgradeService = drsFirmwareUpgradeService;
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
            OperationProgressUpdateCallback progressCallBack)
        {
            switch (operationDetails.OperationType)
            {
                case OperationType.DownloadFirmwarePackage:
                    // Blocks on the task until the download finishes. DownloadFirmwarePackage
                    // catches its own exceptions, so the task normally completes with a result.
                    return DownloadFirmwarePackage(operationDetails, progressCallBack).Result;
                default:
                    return DefaultHandler(operationDetails, progressCallBack);
            }
        }

        private async Task<OperationExecutionResult> DownloadFirmwarePackage(OperationDetails operationDetails,
            OperationProgressUpdateCallback progressCallBack)
        {
            StoreFileResult resultOfHandling = null;
            OperationExecutionResult operationExecutionResult = null;

            try
            {
                var downloadFirmwareParams =
                     JsonHelpers.CreateFromJsonString<FirmwareDownloadParams>(operationDetails.Parameters);
                resultOfHandling = await _drsFirmwareUpgradeService.DownloadFirmwarePackageHandler(downloadFirmwareParams);
            }
            catch (Exception e)
            {
                logger.LogError($"DownloadFirmwarePackage() failed. Exception occurred during downloading firmware package. Details: {e}");
            }
            finally
            {
                // Success is judged only by whether the service returned a StoreFileResult. A
                // parse error, a service exception and a null return all become Failed with
                // FirmwareNotDownded, and the Result entry then holds the JSON text null.
                var success = resultOfHandling is not null;
                operationExecutionResult = new OperationExecutionResult
                {
                    Status = success
                        ? OperationExecutionStatus.Succeeded
                        : OperationExecutionStatus.Failed,
                    StatusInfo = success ? OperationStatusInfo.NoInfo : OperationStatusInfo.FirmwareNotDownded,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        AdditionalParams = new()
                        {
                            {"Result", JsonConvert.SerializeObject(resultOfHandling)}
                        }
                    }
                };
                // This runs in finally, so Completed is reported even after a failure.
                progressCallBack.Invoke(new OperationProgressDetails()
                {
                    Progress = OperationProgressState.Completed
                });
            }

            return operationExecutionResult;
        }

        /// <summary>
        /// Logs the unmatched type and target, marks progress Completed, and returns the result
        /// TaskResultHelper builds for an invalid operation type.
        /// </summary>
        private OperationExecutionResult DefaultHandler(OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug(
                $"DefaultHandler() No matching operation type found for OperationType = {operationDetails.OperationType}, deviceId={operationDetails.Target}");
            var invalidOperationType = TaskResultHelper.GetInvalidOperationType();
            operationProgressUpdateCallback.Invoke(new OperationProgressDetails()
            {
                Progress = OperationProgressState.Completed
            });
            return invalidOperationType;
        }
    }
}
