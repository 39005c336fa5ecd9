/*
 * One category and version with its operation status. FirmwareUpgradeResultModel builds one per
 * position from its colon-separated strings, and all of them share the same status.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    public class SubOperationResult
    {
        public SubOperationResult(string category, string version, OperationStatusInfo status)
        {
            Category = category;
            Version = version;
            Status = status;
        }

        public string Category { get; set; }
        public string Version { get; set; }
        public OperationStatusInfo Status { get; set; }
    }
}
