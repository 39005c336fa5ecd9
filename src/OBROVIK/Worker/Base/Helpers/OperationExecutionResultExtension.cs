using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.Base.Helpers
{
    /// <summary>
    /// Extension methods for <see cref="OBROVIK.Worker.Base.Models.OperationExecutionResult"/> model.
    /// </summary>
    public static class OperationExecutionResultExtension
    {
        /// <summary>
        /// Assigns correct variables to represent successful operation execution.
        /// </summary>
        public static void Success(this OBROVIK.Worker.Base.Models.OperationExecutionResult model)
        {
            // Sets the status and clears StatusInfo to None, which MergeWith treats as success.
            model.Status = OBROVIK.Worker.Base.Models.OperationExecutionStatus.Succeed;
            model.StatusInfo = OperationStatusInfo.Empty;
        }

        /// <summary>
        /// Marks the result as failed because the operation is not connected; the output payload is
        /// left unchanged.
        /// </summary>
        public static void NotConnectedError(this OBROVIK.Worker.Base.Models.OperationExecutionResult model)
        {
            model.Status = OBROVIK.Worker.Base.Models.OperationExecutionStatus.Failed;
            model.StatusInfo = OperationStatusInfo.DeviceIsNotConnected;
        }
    }
}
