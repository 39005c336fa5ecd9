using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Worker.Base.RequestProcessing.Model
{
    /// <summary>
    /// A queued unit of work; the container compares instances by reference unless Equals is
    /// overridden.
    /// </summary>
    public class WorkerRequest
    {
        /// <summary>
        /// Service Host operation type.
        /// The worker request is this operation type from Service Host.
        /// </summary>
        public OperationType OperationType { get; set; }

        /// <summary>
        ///  The Task Manager Base path to which the 
        /// worker request is to be sent.
        /// </summary>
        public string RequestedTaskManagerBasePath { get; set; }

        /// <summary>
        /// Request callback.
        /// </summary>
        public RequestProcessingCallback RequestCallback { get; set; }
    }
}
