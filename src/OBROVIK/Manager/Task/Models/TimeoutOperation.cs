/*
 * Data returned by InMemoryTask.GetTimeoutOperations for an operation left started for more than
 * four hours.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Manager.Task.Models
{
    public class TimeoutOperation
    {
        public int Id { get; set; }
        public OperationType Type { get; set; }
        public string Target { get; set; }
        public OperationKind Kind { get; set; }
    }
}
