/*
 * A worker calls this after each loop cycle to decide whether to stop.
 */
namespace OBROVIK.Worker.Manager.Models
{
  public delegate WorkerContinuationOptions WorkerContinuationCallback(WorkerThreadDescriptor workerDescriptor);
}
