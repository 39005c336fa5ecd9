/*
 * Runs export tasks for the worker: ExecuteRequestedOperation switches on the operation type and
 * hands the OperationDetails to one of three handlers, or to DefaultHandler for any other type.
 * Each handler reports progress through the supplied callback, reads its inputs from Target and
 * the JSON in Parameters, passes the work to the injected IExportService and returns the service's
 * result. Progress starts at Zero, or at Twenty for reports, and reaches Hundred only after the
 * service call. Input errors return early, so Hundred is never reported for them.
 */
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Export.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace OBROVIK.Worker.Export.Controllers
{
    /// <summary>
    /// The self-referencing constraint makes the derived controller type the category of the
    /// ILogger&lt;T&gt; that is passed to the base.
    /// </summary>
    public abstract class ExportController<T> : WorkerDependendController<T> where T : ExportController<T>
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor; all three handlers pass their work to it, and report
        /// generation also uses it to mark a failed template.
        /// </summary>
        private readonly IExportService service;

        #endregion

        #region Constructor

        protected ExportController(IRequestContainer requestContainer,IExportService exportService, ILogger<T> logger)
            : base(requestContainer, logger)
        {
            this.service = exportService;
        }

        #endregion

        /// <summary>
        /// Every branch assigns result, so the value that is logged and returned always comes from
        /// a handler; an unknown type goes to DefaultHandler rather than throwing.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug($"ExecuteRequestedOperation() started for {operationDetails.OperationType}");

            OperationExecutionResult result = null;

            switch (operationDetails.OperationType)
            {
                case OperationType.ExportView:
                    result = ExportViewHandler(operationDetails, operationProgressUpdateCallback);
                    break;

                case OperationType.Reports:
                    result = GenerateReport(operationDetails, operationProgressUpdateCallback);
                    break;

                case OperationType.ExportDevices:
                    result = ExportDevicesWithColumns(operationDetails, operationProgressUpdateCallback);
                    break;

                default:
                    result = DefaultHandler(operationDetails, operationProgressUpdateCallback);
                    break;
            }

            // The result is interpolated into the message, so the log shows its ToString text.
            logger.LogDebug($"ExecuteRequestedOperation() returned {result}");

            return result;
        }
        /// <summary>
        /// Exports the current view. Progress goes Zero, then Hundred once the service returns.
        /// </summary>
        private OperationExecutionResult ExportViewHandler(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            operationProgressUpdateCallback(new OperationProgressDetails()
            {
                Progress = OperationProgressState.Zero
            });

            // A blank Target fails at once with Export_ViewNotFound, before the parameters are parsed.
            if (string.IsNullOrWhiteSpace(operationDetails.Target))
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.ExportView,
                    OperationStatusInfo.Export_ViewNotFound);
            }

            // Parameters holds the export settings as JSON text, which is deserialized into
            // ExportViewParams.
            var parameters = JsonHelpers.CreateFromJsonString<ExportViewParams>(operationDetails.Parameters);
            // Missing or malformed JSON and data that fails IsValidData both give Export_ViewNotFound.
            if (parameters == null || !parameters.IsValidData())
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.ExportView,
                    OperationStatusInfo.Export_ViewNotFound);
            }

            OperationProgressDetails operationProgress = new OperationProgressDetails()
            {
                Progress = OperationProgressState.Hundred
            };

            var taskResult = service.ExportView(parameters);

            // Hundred is reported whatever result the service returned.
            operationProgressUpdateCallback(operationProgress);

            return taskResult;
        }
        /// <summary>
        /// Exports the listed devices with their chosen columns. Target is not read here; the
        /// device ids come from the parsed parameters.
        /// </summary>
        private OperationExecutionResult ExportDevicesWithColumns(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            operationProgressUpdateCallback(new OperationProgressDetails()
            {
                Progress = OperationProgressState.Zero
            });

            ExportDevicesWithColumns parameters = JsonHelpers.CreateFromJsonString<ExportDevicesWithColumns>(operationDetails.Parameters);
            if (parameters == null)
            {
                // Only a null parse result is rejected, and it is reported as InvalidDeviceId
                // rather than as a JSON error; Hundred is not reported on this path.
                return TaskResultHelper.GetErrorResult(SubOperationType.ExportDevicesWithColumns,
                    OperationStatusInfo.InvalidDeviceId);
            }

            OperationProgressDetails operationProgress = new OperationProgressDetails()
            {
                Progress = OperationProgressState.Hundred
            };

            // The parameters object and its DeviceIds are passed separately; Hundred is reported
            // after the call returns, whatever it returned.
            var taskResult = service.ExportDevicesWithColumnsView(parameters, parameters.DeviceIds);

            operationProgressUpdateCallback(operationProgress);

            return taskResult;
        }
        /// <summary>
        /// Generates a report from the template whose id is in Target. This is the only handler
        /// that catches service exceptions and turns them into a result.
        /// </summary>
        private OperationExecutionResult GenerateReport(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // This path starts at Twenty, not Zero.
            OperationProgressDetails operationProgress = new OperationProgressDetails()
            {
                Progress = OperationProgressState.Twenty
            };
            operationProgressUpdateCallback(operationProgress);

            int templateId;
            // Target must be integer text: "42" gives templateId 42, while "abc" or an empty
            // Target returns Export_InvalidTemplateId and leaves progress at Twenty.
            if (!int.TryParse(operationDetails.Target, out templateId))
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.ExportGenerateReport, OperationStatusInfo.Export_InvalidTemplateId, "Invalid templateId");
            }

            // Only CreatedBy is used from the deserialized parameters.
            var generateParams = JsonConvert.DeserializeObject<GenerateReportParameters>(operationDetails.Parameters);

            OperationExecutionResult result;
            try
            {
                // The locale is the name of the current culture on the worker thread, for example
                // "en-US".
                result = service.GenerateReport(templateId, generateParams.CreatedBy, CultureInfo.CurrentCulture.Name);
            }
            catch (Exception e)
            {
                logger.LogError(e.Message);
                // The template is marked Failed, so its generation status shows the failure.
                service.UpdateTemplateStatus(templateId, GenerationStatus.Failed);
                result = TaskResultHelper.CreateInternalError(SubOperationType.ExportGenerateReport, e.Message);
                // The failure result carries the exception message and is flagged
                // IgnoreRetrySettings, which the template-id error above is not.
                result.IgnoreRetrySettings = true;
            }

            // Hundred is reported after both success and failure.
            operationProgressUpdateCallback(new OperationProgressDetails
            {
                Progress = OperationProgressState.Hundred
            });

            return result;
        }

        /// <summary>
        /// Reached for any operation type the switch does not name; it logs the type and returns
        /// the generic invalid-operation result without calling the progress callback.
        /// </summary>
        private OperationExecutionResult DefaultHandler(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug($"DefaultHandler() No matching operation type found for OperationType = {operationDetails.OperationType}");

            return TaskResultHelper.GetInvalidOperationType();
        }
    }
}
