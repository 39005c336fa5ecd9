/*
 * Builds OperationExecutionResult objects for success and failure, each with per-sub-operation
 * entries and an AdditionalParams map keyed by sub-operation name. The shorthand creators all
 * forward to the GetErrorResult overloads, which set the failure status, the reason and the retry
 * flag in one place. MergeWith folds a second result into the first: it combines the status, the
 * sub-operation lists and the parameter maps, and joins the retry and chain flags, so results from
 * several steps can be gathered one after another into a single result.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.Base.Models
{
    public static class TaskResultHelper
    {
        /// <summary>
        /// Produces one succeeded sub-operation, and AdditionalParams maps the sub-operation type's
        /// name to result, even when result is null; StatusInfo is not assigned here.
        /// </summary>
        public static OperationExecutionResult GetOkResult(SubOperationType subType, string result = null)
        {
            return new OperationExecutionResult()
            {
                Status = OperationExecutionStatus.Succeed,
                OperationOutputResult = new OperationDetailedJSONResult()
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult()
                        {
                            Type = subType,
                            Result = OperationStatus.Succeed
                        }
                    },
                    AdditionalParams = new Dictionary<string, string>()
                    {
                        {
                            subType.ToString(), result
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Uses subType.ToString() as the AdditionalParams key; with the default status this gives
        /// a Failed result whose StatusInfo is Empty.
        /// </summary>
        public static OperationExecutionResult GetErrorResult(SubOperationType subType, OperationStatusInfo status = OperationStatusInfo.Empty, string result = null, string name = null, string value = null, bool retryAllowed = true)
        {
            return GetErrorResult(status, result, subType, subType.ToString(), name, value, retryAllowed);
        }

        /// <summary>
        /// Core single-failure builder: info is copied to both the result and its one
        /// sub-operation, and retryAllowed false becomes IgnoreRetrySettings true.
        /// </summary>
        public static OperationExecutionResult GetErrorResult(OperationStatusInfo info,
            string result,
            SubOperationType subOperationType,
            string subOperationId,
            string name = null,
            string value = null,
            bool retryAllowed = true)
        {
            return new OperationExecutionResult()
            {
                StatusInfo = info,
                Status = OperationExecutionStatus.Failed,
                OperationOutputResult = new OperationDetailedJSONResult()
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult()
                        {
                            Type = subOperationType,
                            Result = OperationStatus.Failed,
                            Reason = info,
                            Name = name,
                            Value = value
                        }
                    },
                    AdditionalParams = new Dictionary<string, string>()
                    {
                        {
                            subOperationId, result
                        }
                    }
                },
                IgnoreRetrySettings = !retryAllowed
            };
        }

        /// <summary>
        /// Adds one failed entry per type, in input order; an empty collection gives an empty
        /// sub-operation list.
        /// </summary>
        public static OperationExecutionResult GetErrorResult(IEnumerable<SubOperationType> subOperationsTypes, OperationStatusInfo info, string result = null, bool retryAllowed = true)
        {
            // A null collection yields a failed result with no OperationOutputResult at all.
            if (subOperationsTypes == null)
            {
                return new OperationExecutionResult()
                {
                    StatusInfo = info,
                    Status = OperationExecutionStatus.Failed,
                    IgnoreRetrySettings = !retryAllowed
                };
            }

            var opers = new List<SubOperationDetailedJSONResult>();
            // When result is null, AdditionalParams stays null rather than an empty map.
            var additionalParams = result == null ? null : new Dictionary<string, string>();
            foreach (var subType in subOperationsTypes)
            {
                opers.Add(new SubOperationDetailedJSONResult()
                {
                    Type = subType,
                    Result = OperationStatus.Failed,
                    Reason = info
                });

                // Dictionary.Add throws on a repeated key, so for types [A, A] this gives two
                // sub-operation entries but only one parameter entry.
                if (result != null && !additionalParams.ContainsKey(subType.ToString()))
                {
                    additionalParams.Add(subType.ToString(), result);
                }
            }

            return new OperationExecutionResult()
            {
                StatusInfo = info,
                Status = OperationExecutionStatus.Failed,
                OperationOutputResult = new OperationDetailedJSONResult()
                {
                    SubOperation = opers,
                    AdditionalParams = additionalParams
                },
                IgnoreRetrySettings = !retryAllowed
            };
        }

        /// <summary>
        /// Not retried, and it carries an empty sub-operation array rather than a null one.
        /// </summary>
        public static OperationExecutionResult GetInvalidOperationType()
        {
            return new OperationExecutionResult()
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.InvalidOperationType,
                IgnoreRetrySettings = true,
                OperationOutputResult = new OperationDetailedJSONResult()
                {
                    SubOperation = new SubOperationDetailedJSONResult[0]
                }
            };
        }

        /// <summary>
        /// Forwards to the single-type overload, so retry stays allowed and the parameter value is
        /// null.
        /// </summary>
        public static OperationExecutionResult CreateAuthError(SubOperationType type)
        {
            return GetErrorResult(type, OperationStatusInfo.AuthenticationError);
        }

        public static OperationExecutionResult CreateInternalError(SubOperationType subType, string result = null)
        {
            return GetErrorResult(subType, OperationStatusInfo.Failed, result);
        }

        /// <summary>
        /// Unlike the parameterless overload, this one lets the caller keep retries enabled.
        /// </summary>
        public static OperationExecutionResult GetUnknownError(SubOperationType subType, string result = null, bool retryAllowed = true)
        {
            return GetErrorResult(subType, OperationStatusInfo.UnknownError, result, retryAllowed: retryAllowed);
        }

        /// <summary>
        /// Used when the model object cant be even serialized so we do not have a subtype and it still should not be retried.
        /// Whole operation fails.
        /// </summary>
        public static OperationExecutionResult GetUnknownError()
        {
            // Has no OperationOutputResult, so it carries no sub-operation entries.
            return new OperationExecutionResult()
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.UnknownError,
                IgnoreRetrySettings = true
            };
        }

        /// <summary>
        /// Mutates result in place, and the Status of both inputs is ignored because it is derived
        /// again from the merged StatusInfo.
        /// </summary>
        public static void MergeWith(this OperationExecutionResult result, OperationExecutionResult resultToMergeWith)
        {
            // Own info wins unless it is Empty, or it is CredentialsMissing and the other is not
            // Empty; for example CredentialsMissing merged with AuthenticationError gives
            // AuthenticationError, while AuthenticationError merged with anything stays
            // AuthenticationError.
            result.StatusInfo = result.StatusInfo == OperationStatusInfo.Empty ? resultToMergeWith.StatusInfo :
                result.StatusInfo == OperationStatusInfo.CredentialsMissing && resultToMergeWith.StatusInfo != OperationStatusInfo.Empty ? resultToMergeWith.StatusInfo : result.StatusInfo;

            // Empty maps to Succeed, CredentialsMissing to CredentialsMissing and any other info
            // to Failed.
            result.Status = result.StatusInfo == OperationStatusInfo.Empty ? OperationExecutionStatus.Succeed :
                result.StatusInfo == OperationStatusInfo.CredentialsMissing ? OperationExecutionStatus.CredentialsMissing : OperationExecutionStatus.Failed;

            if (resultToMergeWith.OperationOutputResult != null)
            {
                // The output container is created only when the other result has one, so two
                // results without output stay without it.
                result.OperationOutputResult = result.OperationOutputResult ?? new OperationDetailedJSONResult();
                if (resultToMergeWith.OperationOutputResult.SubOperation != null)
                {
                    result.OperationOutputResult.SubOperation = result.OperationOutputResult.SubOperation ?? new List<SubOperationDetailedJSONResult>();
                    // Appends the other result's entries after the existing ones, so earlier
                    // results come first.
                    result.OperationOutputResult.SubOperation = result.OperationOutputResult.SubOperation.Concat(resultToMergeWith.OperationOutputResult.SubOperation).ToList();
                }

                if (resultToMergeWith.OperationOutputResult.AdditionalParams != null)
                {
                    result.OperationOutputResult.AdditionalParams = result.OperationOutputResult.AdditionalParams ?? new Dictionary<string, string>();
                    // For a repeated key the first occurrence wins, which is result's own value:
                    // {A:"x"} merged with {A:"y", B:"z"} gives {A:"x", B:"z"}.
                    result.OperationOutputResult.AdditionalParams = result.OperationOutputResult.AdditionalParams
                        .Concat(resultToMergeWith.OperationOutputResult.AdditionalParams)
                        .GroupBy(x => x.Key)
                        .ToDictionary(x => x.Key, y => y.First().Value);
                }
            }

            // Retry is skipped if either result asks for it, and the chain continues only if both
            // allow it.
            result.IgnoreRetrySettings = result.IgnoreRetrySettings || resultToMergeWith.IgnoreRetrySettings;
            result.ContinueTargetExecutionChain = result.ContinueTargetExecutionChain && resultToMergeWith.ContinueTargetExecutionChain;
        }
    }
}
