/*
 * Defines how a manager gets a running worker: the factory starts it with the given callbacks and
 * token and returns its descriptor.
 */
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Manager.Models;
using System.Threading;

namespace OBROVIK.Worker.Manager.Abstract
{
  /// <summary>
  /// Worker factory.
  /// </summary>
  public interface IWorkerFactory
  {
    WorkerThreadDescriptor CreateAndRunNewWorker(ReportWorkerStateCallback stateCallback,
      WorkerContinuationCallback continuationCallback, CancellationToken cancellationToken);
  }
}
