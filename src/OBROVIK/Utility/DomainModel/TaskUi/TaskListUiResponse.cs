/*
 * Serialized reply for a task list: TaskListResult items under "tasks" and an integer under
 * "taskCount".
 */
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskUi
{
    [DataContract(Name = "taskList")]
    public class TaskListUiResponse
    {
        [DataMember(Name = "tasks")]
        public IEnumerable<TaskListResult> Tasks { get; set; }

        [DataMember(Name = "taskCount")]
        public int TaskCount { get; set; }
    }
}
