/*
 * Orders worker requests by ascending priority value from their operation type.
 */
using System.Collections.Generic;
using OBROVIK.Worker.Base.RequestProcessing.Helpers;
using OBROVIK.Worker.Base.RequestProcessing.Model;

namespace OBROVIK.Worker.Base.RequestProcessing
{
    class WorkerRequestComparer : IComparer<WorkerRequest>
    {
        public int Compare(WorkerRequest x, WorkerRequest y)
        {
            // For example, RunBatchReport (100) against RunReport (10000) gives -9900, so the
            // batch request sorts first.
            return x.GetRequestPriority() - y.GetRequestPriority();
        }
    }
}
