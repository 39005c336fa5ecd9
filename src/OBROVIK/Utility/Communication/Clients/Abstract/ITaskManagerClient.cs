/*
 * Declares task scheduling and control keyed by int task ids: scheduling, editing and resubmitting
 * return an int, and enabling, disabling and deleting also come in overloads that take a
 * collection of ids.
 */
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    public interface ITaskManagerClient
    {
        Task<TaskDetailsResult> GetTaskDetails(int taskId);
        Task<TaskDetailsResult> GetTaskDetails(int taskId, Dictionary<string, string> queryParams);
        Task<TaskDetailsResult> GetTaskDetailsWithResult(int taskId);
        Task<IEnumerable<TempOperationResult>> GetTempOpDetails(int taskId);
        Task<int> ScheduleTask(ScheduleTaskRequest request);
        Task<string> GenerateTaskName(string translatedTaskString = null);
        Task<TaskStatusResult> CheckTaskProgress(int taskId);
        /// <summary>
        /// These overloads differ only in the target list type, and both default it to null, so a
        /// call that passes only a task id or a null literal matches both and is ambiguous, which
        /// the compiler rejects.
        /// </summary>
        Task<int> ExecuteTriggeredTask(int taskId, List<OperationTarget> targets = null);
        Task<int> ExecuteTriggeredTask(int taskId, List<AccountCounterOperationTarget> targets = null);
        Task<int> EditTaskParameters(int taskId, ScheduleTaskRequest request);
        Task<int> ResubmitTask(int taskId, ScheduleTaskRequest request);
        Task CancelTask(int taskId);
        Task EnableOrDisableTasks(int taskId, bool toggle);
        Task EnableOrDisableTasks(IEnumerable<int> taskIds, bool toggle);
        Task DeleteTask(int taskId);
        Task DeleteTasks(IEnumerable<int> taskIds);
        Task<T> GetResultForOperation<T>(int taskId, SubOperationType operation);
        Task<string> GetResultForTempOperation(int taskId, SubOperationType operation);
        /// <summary>
        /// The only synchronous member, taking an already fetched JSON result string and the
        /// sub-operation to read from it.
        /// </summary>
        string GetResultFromJsonResult(string jsonResult, SubOperationType operation);
    }
}
