/*
 * Defines an asynchronous callback that receives a WorkerStateInfo and returns a Task.
 */
using System.Threading.Tasks;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.Base.Models
{
    public delegate Task ReportWorkerStateAsyncCallback(WorkerStateInfo workerStateInfo);
}
