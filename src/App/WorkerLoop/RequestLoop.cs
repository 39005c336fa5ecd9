namespace App.WorkerLoop
{
  using System;
  using System.Threading;
  using OBROVIK.Worker.Base.Models;
  using OBROVIK.Worker.Base.RequestProcessing.Abstract;
  using OBROVIK.Worker.Base.RequestProcessing.Model;
  using OBROVIK.Worker.Manager.Models;

  internal static class RequestLoop
  {
    private static readonly TimeSpan IdleSleepTime = TimeSpan.FromMilliseconds(300);

    /// <summary>
    /// Runs until the token is cancelled, the continuation callback returns TerminateExecution, or
    /// an OperationCanceledException escapes a request.
    /// </summary>
    internal static void RunWorkerLoop(IRequestContainer requestContainer, WorkerThreadDescriptor descriptor, ReportWorkerStateCallback stateCallback, WorkerContinuationCallback continuationCallback, CancellationToken cancellationToken)
    {
      while (true)
      {
        if (cancellationToken.IsCancellationRequested)
          break;

        try
        {
          /**
           * Get request from the top of queue if possible.
           */
          WorkerRequest request = requestContainer.GetTopPriorityRequest();

          /**
           * Invoke request callback if there is any request in queue.
           */
          if (request != null)
          {
            // The start time is reset for every request and every idle pass, so the manager's
            // stuck-worker check measures only the current operation.
            descriptor.CurrentOperationStartTime = DateTime.Now;
            descriptor.CurrentOperation = request.OperationType;

            request.RequestCallback(request, stateCallback);
          }
          else
          {
            // An idle worker also resets the start time, so sleeping is never counted as a stuck
            // operation.
            descriptor.CurrentOperationStartTime = DateTime.Now;
            Thread.Sleep(IdleSleepTime);
          }

          /**
           * Invoke callback to decide if the cycle should be continued (Dynamic Thread Poll execution model).
           */
          if (continuationCallback(descriptor) == WorkerContinuationOptions.TerminateExecution)
            break;
        }
        catch (OperationCanceledException)
        {
          // Cancellation ends the loop; every other exception is swallowed so one failing request
          // never kills the worker.
          break;
        }
        catch (Exception)
        { }
      }
    }
  }
}
