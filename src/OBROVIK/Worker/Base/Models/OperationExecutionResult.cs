using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// Result of one operation as reported to the task manager; the parameterless constructor must
    /// remain for deserialization.
    /// </summary>
    public class OperationExecutionResult
    {
        /// <summary>
        /// Operation execution status.
        /// </summary>
        public OperationExecutionStatus Status { get; set; }

        /// <summary>
        /// Operation status details, like failure reason or additional information for success.
        /// </summary>
        public OperationStatusInfo StatusInfo { get; set; }

        /// <summary>
        /// Detailed operation execution results information.
        /// </summary>
        public OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult OperationOutputResult { get; set; }

        /// <summary>
        /// Specifies if worker should be immediately regardless on setup.
        /// </summary>
        public bool IgnoreRetrySettings { get; set; }

        /// <summary>
        /// Flag to indicate if any target in the execution chain is capable
        /// of executing the request and should stop the chain early.
        /// </summary>
        public bool ContinueTargetExecutionChain { get; set; }

        /// <summary>
        /// Empty constructor required for deserializing.
        /// </summary>
        public OperationExecutionResult()
        {
        }

        // Copies the result together with its parameter and sub operation collections
        public OperationExecutionResult(OperationExecutionResult executionResult)
        {
            // Migrate all needed fields
            Status = executionResult.Status;
            // StatusInfo is copied by value only if it is an enum; the output result below gets
            // fresh collections.
            StatusInfo = executionResult.StatusInfo;
            // New dictionary and list, so the copy can be merged or extended without changing the
            // source's collections; the sub-operation elements themselves are still shared.
            OperationOutputResult = executionResult.OperationOutputResult == null ? null : new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
            {
                AdditionalParams = executionResult.OperationOutputResult.AdditionalParams == null ? null : new Dictionary<string, string>(executionResult.OperationOutputResult.AdditionalParams),
                SubOperation = executionResult.OperationOutputResult.SubOperation == null ? null : new List<OBROVIK.Utility.DomainModel.TaskManager.SubOperationDetailedJSONResult>(executionResult.OperationOutputResult.SubOperation)
            };

            IgnoreRetrySettings = executionResult.IgnoreRetrySettings;
            ContinueTargetExecutionChain = executionResult.ContinueTargetExecutionChain;
        }

        /// <summary>
        /// The overriden ToString method.
        /// Used for log in purposes only.
        /// </summary>
        /// <returns>Selected parameters in a string.</returns>
        public override string ToString()
        {
            // StatusInfo and OperationOutputResult are left out of the interpolation, so this
            // string stays short for logging.
            return $"Status=\"{Status}\", StatusInfo=\"{StatusInfo}\", IgnoreRetrySettings=\"{IgnoreRetrySettings}\", ContinueTargetExecutionChain=\"{ContinueTargetExecutionChain}\"";
        }
    }

}
