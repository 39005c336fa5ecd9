/*
 * Records a task's id, operation type and optional start and finish times, where null means that
 * time is unset.
 */
using OBROVIK.Utility.DomainModel.Service;
using System;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    public class PollingRelatedTasks
    {
        public int TaskId { get; set; }
        public OperationType Operation { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? FinishTime { get; set; }
    }
}
