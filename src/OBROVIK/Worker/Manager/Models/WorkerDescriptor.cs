using System;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Worker.Manager.Models
{
    /// <summary>
    /// Represents the definition of a worker.
    /// </summary>
    public sealed class WorkerDescriptor
    {
        /// <summary>
        /// Handle of the async task that is currently running.
        /// </summary>
        public Task Task { get; internal set; }

        /// <summary>
        /// The time when the task was started.
        /// </summary>
        public DateTime WorkerStartTime { get; internal set; }

        /// <summary>
        /// The time when the operation was started.
        /// </summary>
        public DateTime CurrentOperationStartTime { get; internal set; }

        /// <summary>
        /// Current operation
        /// </summary>
        public OperationType CurrentOperation { get; internal set; }

        /// <summary>
        /// Asynchronous method to be called when the worker is stopped.
        /// </summary>
        public WorkerContinuationCallback ContinuationCallback { get; internal set; }
    }
}
