using System;
using System.Threading;

using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Manager.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace OBROVIK.Worker.Manager;

/// <summary>
///     Processes requests sorted by a service request worker container.
/// </summary>
internal static class ServiceRequestWorker
{
    private static readonly TimeSpan _workerWaitDelay = TimeSpan.FromMilliseconds(300);

    /// <summary>
    ///     Execute the worker loop until cancellation is requested.
    /// </summary>
    /// <param name="requestContainer">Container that supplies the requests to process.</param>
    /// <param name="workerDescriptor">Worker descriptor for the current worker.</param>
    /// <param name="stateCallback">Callback passed to each request to report the worker state.</param>
    /// <param name="continuationCallback">
    ///     Delegate to invoke between each process cycle to determine to proceed, continue, or exit the worker loop.
    /// </param>
    /// <param name="cancellationToken">
    ///     Cancellation token that results in termination of the worker loop (with the current operation running to
    ///     completion).
    /// </param>
    internal static void ExecuteRequestWorker(IRequestContainer requestContainer, WorkerThreadDescriptor workerDescriptor,
            ReportWorkerStateCallback stateCallback, WorkerContinuationCallback continuationCallback,
            CancellationToken cancellationToken)
    {
        while (true)
        {
            // Checked only between cycles, so a running request always finishes first.
            if (cancellationToken.IsCancellationRequested)
                break;

            try
            {
                // A null result means nothing is waiting; the worker sleeps instead of spinning.
                var request = requestContainer.GetTopPriorityRequest();
                if (request != null)
                {
                    workerDescriptor.CurrentOperationStartTime = DateTime.Now;
                    workerDescriptor.CurrentOperation = request.OperationType;
                    request.RequestCallback(request, stateCallback);
                }
                else
                {
                    // The start time is reset even when idle, so it marks the start of the current
                    // wait rather than a stale operation.
                    workerDescriptor.CurrentOperationStartTime = DateTime.Now;
                    Thread.Sleep(_workerWaitDelay);
                }

                // Runs after both a processed request and an idle wait, so the callback can stop
                // the loop even when no work arrives.
                if (continuationCallback(workerDescriptor) == WorkerContinuationOptions.TerminateExecution)
                    break;
            }
            catch (OperationCanceledException)
            {
                // A cancellation raised inside a request ends the loop; any other exception is
                // swallowed and the loop moves on to the next cycle.
                break;
            }
            catch (Exception)
            {
            }
        }
    }
}
