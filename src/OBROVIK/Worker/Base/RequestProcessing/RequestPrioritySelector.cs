using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Base.RequestProcessing.Model;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Worker.Base.RequestProcessing
{
    /// <summary>
    /// Chooses the queued request whose operation type ranks highest; among equal ranks the
    /// earliest in enumeration order wins.
    /// </summary>
    public class RequestPrioritySelector : IRequestPrioritySelector
    {
        /// <summary>
        /// Searches in the collection for the request with the highest priority.
        /// </summary>
        /// <returns>Returns the request with the higher priority among the whole collection.</returns>
        public WorkerRequest GetTopPriorityRequest(IEnumerable<WorkerRequest> requests)
        {
            // Returns null for a null or empty collection, so callers must treat null as "nothing
            // to do".
            if (requests == null || requests.Count() == 0)
            {
                return null;
            }

            // The collection is enumerated up to three times, so it must yield the same items each
            // time.
            int maxPriority = requests.Max(x => GetRequestPriority(x));
            // First returns the earliest entry at the maximum rank, so requests of the same rank
            // are served in insertion order.
            return requests.First(request => GetRequestPriority(request) == maxPriority);
        }

        /// <summary>
        /// Get the operation type priority.
        /// </summary>
        /// <param name="request">The request which priority will be evaluated.</param>
        /// <returns>Operation type priority.</returns>
        private int GetRequestPriority(WorkerRequest request)
        {
            return GetRequestPriority(request.OperationType);
        }

        /// <summary>
        /// Get the operation type priority.
        /// </summary>
        /// <param name="operationType">The operation type which priority will be evaluated.</param>
        /// <returns>Operation type priority.</returns>
        private int GetRequestPriority(OperationType operationType)
        {
            // This program's operation types carry no rank of their own, so every request gets
            // the middle rank 1000 and requests are served in insertion order.
            switch (operationType)
            {
                default:
                    {
                        return 1000;
                    }
            }
        }
    }
}
