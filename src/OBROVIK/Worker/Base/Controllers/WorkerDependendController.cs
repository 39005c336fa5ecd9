/*
 * Runs the worker side of a task manager handshake as an abstract MVC controller. A POST to
 * notify-operation-requested queues a WorkerRequest in the shared request container; the request
 * carries the task manager's registered base address and a callback into this controller. When
 * that callback runs, it checks that the request is still relevant and fetches operation details
 * from the task manager's assign route. It then runs the derived class's ExecuteRequestedOperation
 * and any registered extensions, and posts the final status to notify-finished. Progress goes to
 * report-progress, and every task manager round trip slower than one second is reported through
 * the worker-state callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using OBROVIK.Worker.Base.Abstract;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Base.RequestProcessing.Model;

namespace OBROVIK.Worker.Base.Controllers
{
    /// <summary>
    /// The self-referencing constraint on T lets the logger be typed by the concrete derived
    /// controller, so log categories name that class.
    /// </summary>
    [Authorize]
    public abstract class WorkerDependendController<T>
        : Controller where T : WorkerDependendController<T>
    {
        /// <summary>
        /// Shared queue of pending worker requests: the endpoint adds to it, and the processing
        /// callback checks relevance against it and removes requests that turn out to have no work.
        /// </summary>
        protected readonly IRequestContainer _requestContainer;

        protected readonly ILogger<T> logger;

        /// <summary>
        /// Resolved from the container only on first Value access, which happens during extension
        /// execution; a null factory simply means no extensions run.
        /// </summary>
        private Lazy<IOperationExtensionFactory> operationExtensionFactory = IoC.Instance()
            .GetLazy<IOperationExtensionFactory>();

        /// <summary>
        /// Both dependencies are required; a null for either throws before any field is set.
        /// </summary>
        public WorkerDependendController(IRequestContainer requestContainer, ILogger<T> logger)
        {
            if (requestContainer == null)
            {
                throw new ArgumentNullException(nameof(requestContainer));
            }

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            this._requestContainer = requestContainer;
            this.logger = logger;
        }

        [Route("notify-operation-requested")]
        [AllowAnonymous] // the task manager calls it server to server, with no session
        [Produces(typeof(OkResult))]
        [HttpPost]
        [Versions(new string[] { "v0.8" })]
        public IActionResult NotifyOperationRequested([FromBody] OperationType operationType)
        {
            this.logger.LogDebug("New operation requested: {0}", operationType);

            // NoOperation is rejected with 400 and nothing is queued.
            if (operationType == OperationType.NoOperation)
            {
                return new BadRequestObjectResult("No reason to notify if no operation is requested.");
            }

            // The task manager's address is the one it registered, not the request's Host header.
            Uri taskManagerEndpoint = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.TaskManager).Result.ServiceEndpoint;
            string scheme = taskManagerEndpoint.Scheme;
            string hostValue = taskManagerEndpoint.Authority;
            string text = string.Format("{0}://{1}", scheme, hostValue);

            this.logger.LogDebug("Requested Task Manager base path: {0}", text);

            WorkerRequest request = this.CreateWorkerRequest(text, operationType);

            this.logger.LogDebug("Adding request to Request Container. " +
                $"OperationType: [{request.OperationType}]. TaskMan: [{request.RequestedTaskManagerBasePath}].");

            // The queued request carries RequestProcessingCallback, so processing happens only
            // when that delegate is invoked, not within this action, which returns 200 once the
            // request is queued.
            this._requestContainer.AddWorkerRequest(request);

            return new OkResult();
        }

        /// <summary>
        /// The callback is bound to this controller instance, so later processing uses this
        /// instance's logger and request container.
        /// </summary>
        private WorkerRequest CreateWorkerRequest(string taskManagerApiPath, OperationType operationType)
        {
            return new WorkerRequest()
            {
                OperationType = operationType,
                RequestedTaskManagerBasePath = taskManagerApiPath,
                RequestCallback = new RequestProcessingCallback(this.RequestProcessingCallback)
            };
        }

        /// <summary>
        /// Processing order matters: relevance check, assignment fetch, execution, extensions,
        /// timeout check, then result report. Each later step depends on the operation details and
        /// OperationUpdateInfo returned by the fetch, and the same stopwatch governs both progress
        /// and the final report.
        /// </summary>
        private void RequestProcessingCallback(WorkerRequest request, ReportWorkerStateCallback stateCallback)
        {
            if (request == null)
            {
                return;
            }

            this.logger.LogDebug("Processing the WorkerRequest from the Taks Manager [{0}]. " +
                "Requested operation [{1}].",
                request.RequestedTaskManagerBasePath, request.OperationType);

            // Checked before contacting the task manager so a stale request costs no HTTP call.
            if (!this._requestContainer.IsRequestRelevant(request))
            {
                //Nothing to do. The request was already processed by other Worker.
                this.logger.LogDebug("The workerRequest is no longer relevant. We could ignore it. " +
                    $"OperationType: [{request.OperationType}]. TaskMan: [{request.RequestedTaskManagerBasePath}]");

                return;
            }

            var operationDetails = this.RequestForTheOperationDetails(request, out var operationUpdateInfo, stateCallback);

            // Null covers a NoOperation reply, a missing target, an unparsable target type and any
            // transport error; only in these cases does this method remove the request from the
            // container.
            if (operationDetails == null)
            {
                this.logger.LogDebug("No operation details are provided. The processing is not required. Removing request. " +
                    $"OperationType: [{request.OperationType}]. TaskMan: [{request.RequestedTaskManagerBasePath}].");

                this._requestContainer.RemoveWorkerRequest(request);

                return;
            }

            // Started before execution and captured by the progress callback, so the four-hour
            // limit counts operation plus extension time and also gates progress reports.
            var executionStopwatch = Stopwatch.StartNew();
            var reportProgressCallback = new OperationProgressUpdateCallback(
                operationProgress => this.ReportOperationProgress(
                    request,
                    operationUpdateInfo,
                    operationProgress,
                    stateCallback,
                    executionStopwatch));
            // Starts as Failed so that, if ExecuteRequestedOperation throws, the assignment below
            // never happens and this Failed result is what extensions see and what gets reported.
            var operationResult = new OperationExecutionResult()
            {
                Status = OperationExecutionStatus.Failed,
            };

            try
            {
                // Device ids are hashed before logging; other target types are logged as they are.
                var targetLog = (operationDetails.TargetType == OperationTargetType.DeviceId)
                    ? LogProtector.Hash(operationDetails.Target) : operationDetails.Target;

                logger.LogDebug($"Executing the operation logic: [{operationDetails.OperationType}] for target [{targetLog}]");

                operationResult = this.ExecuteRequestedOperation(operationDetails, reportProgressCallback);

                logger.LogDebug($"The operation has finished: [{request.OperationType}] in [{executionStopwatch.Elapsed}] for target [{targetLog}]");
            }
            catch (Exception e)
            {
                // Ensures an output result and parameter map exist so the full exception text can
                // be stored under the Exception key and serialized into the reported result.
                if (operationResult.OperationOutputResult == null)
                {
                    operationResult.OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        AdditionalParams = new Dictionary<string, string>()
                    };
                }
                else if (operationResult.OperationOutputResult.AdditionalParams == null)
                {
                    operationResult.OperationOutputResult.AdditionalParams = new Dictionary<string, string>();
                }

                operationResult.OperationOutputResult.AdditionalParams.Add("Exception", e.ToString());

                var sb = new StringBuilder();
                // The log gets a structured dump that includes inner exceptions, built by
                // ExceptionMessage.
                ExceptionMessage(e, sb, 0);
                var exceptionData = sb.ToString();

                this.logger.LogError("Unhandled exception inside the operation: {0}",
                            exceptionData);
            }

            try
            {
                // Extensions run after the operation whether it succeeded or threw, receive the
                // same result object and forward progress through the same callback; since the
                // catch surrounds the whole loop, one throwing extension stops the ones after it.
                var operationExtensions = this.operationExtensionFactory.Value?.GetOperationExtensions(operationDetails.OperationType);
                if (operationExtensions != null)
                {
                    foreach (var extension in operationExtensions)
                    {
                        var typeName = extension.GetType();
                        logger.LogDebug($"Executing extension of [{request.OperationType}] called {typeName} ");

                        extension.Execute(operationDetails, operationResult, operationProgress =>
                            reportProgressCallback(operationProgress));
                    }
                }
            }
            catch (Exception e)
            {
                this.logger.LogError(e, "Unhandled exception inside the operation extension");
            }

            // Example: an operation finishing at 4h 0m 1s logs this warning and returns without
            // calling notify-finished, while one finishing at 3h 59m reports normally.
            if (executionStopwatch.Elapsed >= OperationTimeDef)
            {
                var targetLog = (operationDetails.TargetType == OperationTargetType.DeviceId)
                    ? LogProtector.Hash(operationDetails.Target) : operationDetails.Target;

                this.logger.LogWarning($"It took more than expected to finish the operation [{request.OperationType}] " +
                    $"on target [{targetLog}]. " +
                    $"The operation is considered as failed because of timeout by TM.");

                //No point of reporting the operation result.
                //The request was already removed by the Task Manager because of timeout.

                return;
            }

            // Reached only when execution and extensions finished within the limit, whatever
            // status they produced.
            this.ReportOperationResult(request, operationUpdateInfo, operationResult, stateCallback);
        }

        /// <summary>
        /// Identifiers returned by the task manager with an assignment; every progress and result
        /// report echoes them back.
        /// </summary>
        private class OperationUpdateInfo
        {
            public int OperationId { get; set; }

            public OperationKind OperationKind { get; set; }
        }

        /// <summary>
        /// GETs operations/{type}/assign, substituting the operation type name. Details are
        /// returned and operationUpdateInfo is filled only for a reply with a real operation type
        /// and a target; otherwise, or on any exception, both outputs are null.
        /// </summary>
        private OperationDetails RequestForTheOperationDetails(WorkerRequest workerRequest,
            out OperationUpdateInfo operationUpdateInfo, ReportWorkerStateCallback stateCallback)
        {
            this.logger.LogDebug("Requesting for the operation details from the Task Manager [{0}]. " +
                "Requested operation [{1}].",
                workerRequest.RequestedTaskManagerBasePath, workerRequest.OperationType);

            var mainUri = TaskRoutes.GetMainUrl(workerRequest.RequestedTaskManagerBasePath);

            var operationType = workerRequest.OperationType.ToString();
            var taskRoute = TaskRoutes.TaskRouteHelper(mainUri, "operations/{type}/assign", operationType);

            try
            {
                var replyTimer = Stopwatch.StartNew();
                // Blocking wait; a failed request surfaces as an exception that the catch below
                // logs.
                var result = PostHelper.GetRequest<AssignOperationResult>(taskRoute).Result;

                // Timed around the blocking call only, so the delay check reflects the task
                // manager round trip.
                ReportH2TResponseTime(replyTimer.Elapsed, stateCallback);

                if (result != null && result.Type != OperationType.NoOperation
                        && result.Target != null)
                {
                    // The target type is converted between the two enums by name, via ToString and
                    // Enum.Parse; a name missing from OperationTargetType throws, is caught below,
                    // and yields null.
                    var operationDetails = new OperationDetails()
                    {
                        Parameters = result.Parameters,
                        Target = result.Target.Target,
                        TargetType = (OperationTargetType)System.Enum.Parse(typeof(OperationTargetType), result.Target.TargetType.ToString()),
                        OperationType = result.Type
                    };

                    this.logger.LogDebug("Received operation details from Task Manager. " +
                        "OperationID: [{0}]. OperationType: [{1}]. Target: [{2}]. TargetType: [{3}]. Parameters: [{4}]",
                        result.OperationId, result.Type,
                        result.Target.TargetType == OBROVIK.Utility.DomainModel.TaskManager.Enum.TargetType.DeviceId
                        ? LogProtector.Hash(result.Target.Target) : result.Target.Target,
                        result.Target.TargetType,
                        result.Parameters);

                    operationUpdateInfo = new OperationUpdateInfo();
                    operationUpdateInfo.OperationId = result.OperationId;
                    operationUpdateInfo.OperationKind = result.OperationKind;

                    return operationDetails;
                }
            }
            catch (Exception e)
            {
                this.logger.LogError("Exception during requesting for the operation details. {0}",
                    e.ToString());
            }

            operationUpdateInfo = null;

            return null;
        }

        /// <summary>
        /// Implemented by each derived worker; it may call the supplied callback to report
        /// progress, and its return value, after extensions have run, is what gets reported.
        /// </summary>
        protected abstract OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback);

        protected delegate void OperationProgressUpdateCallback(OperationProgressDetails operationProgress);

        private void ReportOperationProgress(WorkerRequest workerRequest, OperationUpdateInfo operationUpdateInfo,
            OperationProgressDetails operationProgress, ReportWorkerStateCallback stateCallback,
            Stopwatch executionStopwatch)
        {
            // Validator operations never send progress, and nothing is sent once the four-hour
            // limit is reached, matching the skipped final result.
            if (operationUpdateInfo.OperationKind == OperationKind.Validator) { return; }
            if (executionStopwatch.Elapsed >= OperationTimeDef) { return; }

            // The progress value is cast by its numeric value into the task manager's progress
            // enum.
            var opData = new OperationProgressUpdate
            {
                OperationId = operationUpdateInfo.OperationId,
                OperationKind = operationUpdateInfo.OperationKind,
                Progress = (OperationProgress)operationProgress.Progress,
            };

            var mainUri = TaskRoutes.GetMainUrl(workerRequest.RequestedTaskManagerBasePath);
            var taskRoute = TaskRoutes.TaskRouteHelper(mainUri, "operations/report-progress", null);

            this.logger.LogDebug("Reporting operation progress to Task Manager. " +
                "OperationId: [{0}]. Progress: [{1}]",
                operationUpdateInfo.OperationId, operationProgress);

            // Progress failures, including non-200 replies, are only logged; there is no retry and
            // execution carries on.
            try
            {
                var replyTimer = Stopwatch.StartNew();
                var result = PostHelper.PostRequest(taskRoute, opData).Result;

                ReportH2TResponseTime(replyTimer.Elapsed, stateCallback);

                if (result.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception($"Erroneous HTTP response from Task Manager - Status Code {result.StatusCode}");
                }
            }
            catch (Exception e)
            {
                this.logger.LogError(e, $"ReportProgress: Failed to report the operation {operationUpdateInfo.OperationId} progress to Task Manager.");
            }
        }

        private void ReportOperationResult(WorkerRequest workerRequest, OperationUpdateInfo operationUpdateInfo,
                OperationExecutionResult operationResult, ReportWorkerStateCallback stateCallback)
        {
            // The output result is sent as a JSON string, or null when there is none.
            var result = operationResult.OperationOutputResult != null
                ? JsonConvert.SerializeObject(operationResult.OperationOutputResult)
                : null;

            // Status is cast by numeric value, so the two status enums must keep matching
            // underlying values.
            var opData = new OperationStatusUpdate
            {
                OperationId = operationUpdateInfo.OperationId,
                OperationKind = operationUpdateInfo.OperationKind,
                Result = result,
                Status = (OperationStatus)operationResult.Status,
                StatusInfo = operationResult.StatusInfo,
                IgnoreRetrySettings = operationResult.IgnoreRetrySettings,
                ContinueTargetExecutionChain = operationResult.ContinueTargetExecutionChain
            };

            var mainUri = TaskRoutes.GetMainUrl(workerRequest.RequestedTaskManagerBasePath);
            var taskRoute = TaskRoutes.TaskRouteHelper(mainUri, "operations/notify-finished", null);

            this.logger.LogDebug($"Notifying Task Manager that the operation is finished. OperationId: [{opData.OperationId}] Kind: [{opData.OperationKind}] Status: [{operationResult.Status}] StatusInfo: [{operationResult.StatusInfo}]");

            // Up to 40 attempts, with a 5 second sleep after every failure including the last.
            // Giving up therefore takes at least 200 seconds of sleep on top of request time, and
            // the calling thread is blocked throughout.
            var attemptCount = 40;
            while (attemptCount > 0)
            {
                try
                {
                    var replyTimer = Stopwatch.StartNew();
                    var responseTask = PostHelper.PostRequest(taskRoute, opData).Result;

                    ReportH2TResponseTime(replyTimer.Elapsed, stateCallback);

                    if (responseTask.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception($"Erroneous HTTP response from Task Manager - Status Code {responseTask.StatusCode}");
                    }

                    // Only a 200 reply ends the loop; any other status is turned into an exception
                    // so it shares the retry path.
                    break;
                }
                catch (Exception e)
                {
                    attemptCount--;

                    if (attemptCount > 0)
                    {
                        this.logger.LogError(e, $"NotifyOperationFinished: Failed to notify TaskManager that the operation {opData.OperationId} has finished. Attempts left: {attemptCount}");
                    }
                    else
                    {
                        this.logger.LogError(e, $"NotifyOperationFinished: Failed to notify TaskManager that the operation {opData.OperationId} has finished. No attempts has left. OperationKind: {opData.OperationKind}");
                    }

                    Thread.Sleep(TimeSpan.FromSeconds(5));
                }
            }
        }

        /// <summary>
        /// Reports CommunicationDelays only when a round trip exceeds one second: 1.2 s is
        /// reported, exactly 1 s is not. Any exception from the callback, including one from a null
        /// callback, is swallowed, so delay reporting never interrupts the request.
        /// </summary>
        private static void ReportH2TResponseTime(TimeSpan responseTime, ReportWorkerStateCallback stateCallback)
        {
            try
            {
                if (responseTime > TimeSpan.FromSeconds(1))
                {
                    stateCallback(new WorkerStateInfo
                    {
                        State = WorkerState.CommunicationDelays,
                        TaskManagerResponseTime = responseTime
                    });
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Shared limit for skipping the final report and suppressing progress updates.
        /// </summary>
        private static TimeSpan OperationTimeDef = TimeSpan.FromHours(4);

        /// <summary>
        /// Writes Message, HResult, HelpLink, Source and StackTrace, each looked up by reflection
        /// and skipped if missing or null. It then writes the Data entries and recurses into the
        /// inner exception, adding an INNER EXCEPTION header and one more space of indentation. For
        /// example, an exception with one inner exception yields an unindented outer block followed
        /// by the header and a block indented one space.
        /// </summary>
        private static void ExceptionMessage(Exception e, StringBuilder sb, int innerLevel)
        {
            if (e == null || sb == null)
            {
                return;
            }

            var nest = new string(' ', innerLevel);

            if (innerLevel > 0)
            {
                sb.AppendLine(nest + "===> INNER EXCEPTION <===");
            }

            Action<string> appendProperty = (propName) =>
            {
                var prop = e.GetType().GetProperty(propName);
                if (prop == null)
                {
                    return;
                }

                var val = prop.GetValue(e);
                if (val == null)
                {
                    return;
                }

                sb.AppendFormat("{0}{1}: {2}{3}", nest, propName, val.ToString(), Environment.NewLine);
            };

            appendProperty("Message");
            appendProperty("HResult");
            appendProperty("HelpLink");
            appendProperty("Source");
            appendProperty("StackTrace");

            foreach (DictionaryEntry p in e.Data)
            {
                // Data entries get an extra space after the indent, which sets them apart from the
                // property lines.
                sb.AppendFormat("{0} {1} = {2}{3}", nest, p.Key, p.Value, Environment.NewLine);
            }

            if (e.InnerException != null)
            {
                ExceptionMessage(e.InnerException, sb, innerLevel + 1);
            }
        }
    }//end of class
}//end of namespace
