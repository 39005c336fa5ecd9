/*
 * Holds pending worker requests. Requests can be added, removed and checked for relevance, and the
 * top-priority request can be picked from those held.
 */
using OBROVIK.Worker.Base.RequestProcessing.Model;

namespace OBROVIK.Worker.Base.RequestProcessing.Abstract
{
    public interface IRequestContainer
    {
        void AddWorkerRequest(WorkerRequest workerRequest);

        bool RemoveWorkerRequest(WorkerRequest workerRequest);

        bool IsRequestRelevant(WorkerRequest workerRequest);

        WorkerRequest GetTopPriorityRequest();
    }
}
