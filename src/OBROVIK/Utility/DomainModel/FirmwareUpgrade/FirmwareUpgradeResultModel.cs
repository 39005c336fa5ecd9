/*
 * Holds the outcome of a firmware upgrade operation. It always has an overall status and,
 * depending on the constructor, an agent description, a list of per-category results, or both. The
 * first constructor builds the list from two colon-separated strings and gives every entry the
 * same overall status. The second leaves Results null, and the third takes a list that is already
 * built.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    public class FirmwareUpgradeResultModel
    {
        public FirmwareUpgradeResultModel(OperationStatusInfo status, string mergedCategories, string mergedVersions)
        {
            Status = status;
            Results = GetSubOperationResults(status, mergedCategories, mergedVersions);
        }

        public FirmwareUpgradeResultModel(OperationStatusInfo status, ServerAgentInfo agentInfo)
        {
            Status = status;
            AgentInfo = agentInfo;
        }

        public FirmwareUpgradeResultModel(OperationStatusInfo status, List<SubOperationResult> results, ServerAgentInfo agentInfo)
        {
            Status = status;
            Results = results;
            AgentInfo = agentInfo;
        }

        public OperationStatusInfo Status { get; }
        public ServerAgentInfo AgentInfo { get; }
        public List<SubOperationResult> Results { get; }

        /// <summary>
        /// Merge the results for categories and version
        /// </summary>
        /// <param name="mergedCategories"></param>
        /// <param name="mergedVersions"></param>
        /// <param name="status"></param>
        /// <returns>list of SubOperationResult</returns>
        private List<SubOperationResult> GetSubOperationResults(OperationStatusInfo status, string mergedCategories,
            string mergedVersions)
        {
            var results = new List<SubOperationResult>();

            // Null, empty or blank input in either string gives an empty list, not null.
            if (string.IsNullOrWhiteSpace(mergedCategories) || string.IsNullOrWhiteSpace(mergedVersions))
            {
                return results;
            }

            // Empty pieces are dropped, so "A::B" gives two entries. Categories "A:B" with
            // versions "1.0:2.1" pair into (A, 1.0) and (B, 2.1).
            var categories = mergedCategories.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var versions = mergedVersions.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

            // Categories and versions are paired by position, so a count mismatch such as "A:B"
            // with "1.0" returns an empty list instead of a partial pairing.
            if (categories.Length != versions.Length)
            {
                return results;
            }

            // Merge categories and versions into a single list with single and same operation status.
            results.AddRange(categories.Select((t, i) => new SubOperationResult(t, versions[i], status)));

            return results;
        }
    }
}
