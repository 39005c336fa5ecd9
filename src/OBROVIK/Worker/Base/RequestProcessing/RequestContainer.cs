using System;
using System.Collections.Generic;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Base.RequestProcessing.Model;

namespace OBROVIK.Worker.Base.RequestProcessing
{
    /// <summary>
    /// Holds pending worker requests behind a single lock, so add, remove, lookup and priority
    /// selection never see the list mid-change.
    /// </summary>
    public class RequestContainer : IRequestContainer
    {
        /// <summary>
        /// Private lock object, so code outside this class cannot take the same lock and block
        /// these calls.
        /// </summary>
        private readonly object m_lockObj;
        private readonly ICollection<WorkerRequest> m_workerRequests;
        private readonly IRequestPrioritySelector m_prioritySelector;

        /// <summary>
        /// Constructor.
        /// Creates an instance of <see cref="RequestContainer"/>.
        /// </summary>
        /// <param name="prioritySelector"> Injected dependency, used to select top priority operation type. </param>
        public RequestContainer(IRequestPrioritySelector prioritySelector)
        {
            if (prioritySelector == null)
            {
                throw new ArgumentNullException(nameof(prioritySelector));
            }

            m_prioritySelector = prioritySelector;
            m_workerRequests = new List<WorkerRequest>();
            m_lockObj = new object();
        }

        #region IRequestContainer Implementation

        /// <summary>
        /// Adds a new request to the local storage.
        /// </summary>
        public void AddWorkerRequest(WorkerRequest workerRequest)
        {
            // Duplicates and null are not rejected, so the same request can be queued more than
            // once.
            lock (m_lockObj)
            {
                m_workerRequests.Add(workerRequest);
            }
        }

        /// <summary>
        /// Removes a worker request from the local storage.
        /// </summary>
        /// <param name="workerRequest">Existing worker request in the storage.</param>
        /// <returns>True when the request exists and was removed otherwise false.</returns>
        public bool RemoveWorkerRequest(WorkerRequest workerRequest)
        {
            lock (m_lockObj)
            {
                // List.Remove takes out only the first matching entry, so a request added twice
                // stays relevant after one removal.
                return m_workerRequests.Remove(workerRequest);
            }
        }

        /// <summary>
        /// Checks for existence of request in storage.
        /// </summary>
        public bool IsRequestRelevant(WorkerRequest workerRequest)
        {
            lock (m_lockObj)
            {
                // Matching uses the request's Equals, which is reference equality unless
                // WorkerRequest overrides it.
                return m_workerRequests.Contains(workerRequest);
            }
        }

        /// <summary>
        /// Returns the next highest priority request available in storage.
        /// </summary>
        public WorkerRequest GetTopPriorityRequest()
        {
            lock (m_lockObj)
            {
                // The selector runs inside the lock, so it must not call back into this container
                // or it would block other threads while it enumerates.
                return m_prioritySelector.GetTopPriorityRequest(m_workerRequests);
            }
        }

        #endregion
    }
}
