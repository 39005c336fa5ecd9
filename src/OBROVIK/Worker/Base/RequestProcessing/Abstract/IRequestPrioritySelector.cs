/*
 * Picks the top-priority request from a given set of worker requests.
 */
using System.Collections.Generic;
using OBROVIK.Worker.Base.RequestProcessing.Model;

namespace OBROVIK.Worker.Base.RequestProcessing.Abstract
{
    public interface IRequestPrioritySelector
    {
        WorkerRequest GetTopPriorityRequest(IEnumerable<WorkerRequest> requests);
    }
}
