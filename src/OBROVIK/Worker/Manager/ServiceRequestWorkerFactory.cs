/*
 * Starts each worker as a long-running task that runs the request loop against one shared request
 * container, and returns the worker's descriptor only after the worker thread has recorded itself
 * there.
 */
using App.WorkerLoop;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Base.RequestProcessing.Model;
using OBROVIK.Worker.Manager.Abstract;
using OBROVIK.Worker.Manager.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace OBROVIK.Worker.Manager
{
  public class ServiceRequestWorkerFactory : IWorkerFactory
  {
    #region Constructor

    public ServiceRequestWorkerFactory(IRequestContainer requestContainer)
    {
      if (requestContainer == null)
        throw new ArgumentNullException("requestContainer");

      _requestContainer = requestContainer;
    }

    #endregion

    #region Properties

    private IRequestContainer _requestContainer;

    #endregion

    #region Public Methods

    /// <summary>
    /// Creates worker thread.
    /// </summary>
    /// <param name="stateCallback">Worker state callback.</param>
    /// <param name="continuationCallback">Worker executor.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    public WorkerThreadDescriptor CreateAndRunNewWorker(ReportWorkerStateCallback stateCallback,
      WorkerContinuationCallback continuationCallback, CancellationToken cancellationToken)
    {
      // The descriptor is shared with the task body, which fills in the thread and the start time.
      WorkerThreadDescriptor descriptor = new WorkerThreadDescriptor();

      Task t = Task.Factory.StartNew(() =>
      {
        descriptor.Thread = Thread.CurrentThread;
        descriptor.WorkerStartTime = DateTime.Now;

        RequestLoop.RunWorkerLoop(_requestContainer, descriptor, stateCallback, continuationCallback, cancellationToken);
      }, TaskCreationOptions.LongRunning);

      // Busy-waits until the task body has set Thread, so callers such as the manager's liveness
      // check never see a null thread.
      while (descriptor.Thread == null)
        Thread.Sleep(1);
        
      // Task is assigned only after the thread is known, and the loop may already be running by
      // then.
      descriptor.Task = t;

      return descriptor;
    }

    #endregion
  }
}
