namespace OBROVIK.Worker.Base.Models
{

    /// <summary>
    /// Tells the task manager what to start and how: a target, its kind, the operation type and the
    /// parameters passed to it.
    /// </summary>
    public class OperationDetails
    {
        /// <summary>
        /// The operation will be executed on this target (for example name of console application to be started). The
        /// target is mandatory for TaskManager to start and track executed operations. If operation cannot be started
        /// without a target, then worker should return failure response. In this case target should point to something
        /// unexpected.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Type of target to be started (application, service, website, etc).
        /// </summary>
        public OperationTargetType TargetType { get; set; }

        /// <summary>
        /// Operation type to be executed.
        /// </summary>
        public OBROVIK.Utility.DomainModel.Service.OperationType OperationType { get; set; }

        /// <summary>
        /// Parameters will be used in target to execute the operation.
        /// </summary>
        public string Parameters { get; set; }
    }
}
