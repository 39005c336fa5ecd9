/*
 * Base for steps that extend an operation. Execute rejects null arguments, then runs the
 * subclass's ExecuteLogic against a new OperationExecutionResult constructed from the caller's
 * result. It then appends the returned sub-operation results to the caller's result, creating the
 * output object if it is absent. Several extensions can run in turn on one result, each adding its
 * sub-operations after the earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.Base.Abstract
{
    public abstract class OperationExtension
    {
        public abstract OperationType[] ExtendedOperations { get; }

        public void Execute(OperationDetails operationDetails, OperationExecutionResult extendedOperationResult, Action<OperationProgressDetails> operationProgressUpdateCallback)
        {
            if (operationDetails == null)
            {
                throw new ArgumentNullException(nameof(operationDetails));
            }
            if (extendedOperationResult == null)
            {
                throw new ArgumentNullException(nameof(extendedOperationResult));
            }
            if (operationProgressUpdateCallback == null)
            {
                throw new ArgumentNullException(nameof(operationProgressUpdateCallback));
            }

            //Just to ensure pre-condition in the ExecuteLogic
            var subOperationRes = this.ExecuteLogic(operationDetails,
                new OperationExecutionResult(extendedOperationResult), operationProgressUpdateCallback);

            // Creates the output object when it is absent, so the sub-operation results always
            // have somewhere to be stored.
            if (extendedOperationResult.OperationOutputResult == null)
            {
                extendedOperationResult.OperationOutputResult = new OperationDetailedJSONResult();
            }

            if (extendedOperationResult.OperationOutputResult.SubOperation == null)
            {
                extendedOperationResult.OperationOutputResult.SubOperation = subOperationRes;
            }
            else
            {
                // Concat is lazy, so subOperationRes is read only when the stored sequence is
                // enumerated. Sub-operations from earlier extensions come first, and this
                // extension's follow.
                extendedOperationResult.OperationOutputResult.SubOperation
                    = extendedOperationResult.OperationOutputResult.SubOperation.Concat(subOperationRes);
            }
        }

        /// <summary>
        /// Returns this extension's sub-operation results. Execute has already rejected null
        /// arguments and passes a fresh result object, so implementations can rely on all three
        /// arguments being set.
        /// </summary>
        protected abstract IEnumerable<SubOperationDetailedJSONResult> ExecuteLogic(
            OperationDetails operationDetails,
            OperationExecutionResult extendedOperationResult,
            Action<OperationProgressDetails> operationProgressUpdateCallback);
    }
}
