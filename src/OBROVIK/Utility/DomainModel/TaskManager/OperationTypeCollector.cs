/*
 * Pairs an operation type with a count of its failures.
 */
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    public class OperationTypeCollector
    {
        public OperationType OperationType { get; set; }
        public long FailedCount { get; set; }
    }
}
