/*
 * Callback that handles one worker request and is given a way to report worker state while doing
 * so.
 */
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Worker.Base.RequestProcessing.Model
{
    public delegate void RequestProcessingCallback(WorkerRequest request, Models.ReportWorkerStateCallback stateCallback);
}
