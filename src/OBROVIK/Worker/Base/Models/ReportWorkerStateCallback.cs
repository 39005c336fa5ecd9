/*
 * Callback through which a worker hands its current state information to a listener.
 */
namespace OBROVIK.Worker.Base.Models
{
    public delegate void ReportWorkerStateCallback(WorkerStateInfo workerStateInfo);
}
