/*
 * Defines an asynchronous handler that receives one WorkerRequest along with a callback for
 * reporting worker state.
 */
using System.Threading.Tasks;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.Base.RequestProcessing.Model
{
    public delegate Task RequestProcessingAsyncCallback(
        WorkerRequest request,
        ReportWorkerStateAsyncCallback stateCallback);
}
