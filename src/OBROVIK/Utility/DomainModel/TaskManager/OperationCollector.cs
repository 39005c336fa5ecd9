/*
 * Holds a failed-operation count for one operation type in one task, without data-contract
 * attributes.
 */
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    public class OperationCollector
    {
        public OperationType operationType { get; set; }

        public long FailedCount { get; set; }

        public int taskId { get; set; }
    }
}
