/*
 * Contract for the task service, covering the task lifecycle from creation, editing and scheduling
 * through execution, cancellation and deletion, plus device and view targeting, operation progress
 * reporting, result downloads and recurring-schedule timelines. Most members identify tasks by int
 * id, and several accept arrays of ids for batch actions. Upload handling and memory caching
 * appear through ASP.NET Core and Microsoft.Extensions types in the signatures.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Manager.Task.Service.Abstract
{
    public interface ITaskService
    {
        TaskListUiResponse GetTaskListByType(GetTaskListRequest request, string userLanguage);
        TaskDetailsResult GetTaskDetails(int taskId, bool includeResult = false);
        TaskDetailsResult GetTaskDetailsByDeviceId(int taskId, string deviceId, bool includeResult = false);
        int CreateTask(CreateTask taskDefinition);
        int CreateTaskViewMapping(int taskId, int viewId);
        TaskListResult GetTaskByTaskId(int taskId);
        bool EditTask(int taskId, CreateTask task);
        Dictionary<int, Status> GetTasksStatus(int[] taskIds);
        bool DeleteTasks(int[] tasks);
        int UpdateTaskToCancelled(int[] taskIds);
        /// <summary>
        /// The return type is fully qualified because inside this namespace the simple name Task
        /// resolves to the enclosing OBROVIK.Manager.Task namespace, not the threading type; the
        /// same holds for CleanupTasks.
        /// </summary>
        System.Threading.Tasks.Task<int> ExecuteTask(int taskId);
        List<string> GetDeviceIdsForView(string viewId);
        int ReportOperationProgress(OperationProgressUpdate progress);
        int NotifyOperationFinished(OperationStatusUpdate operationStatus);
        AssignOperationResult RequestAssignOperation(OperationType operationType);
        /// <summary>
        /// The pair is an int then a long; going by the method name, the percentage comes first and
        /// the estimated time second.
        /// </summary>
        Tuple<int, long> GetTaskProgressInPercentageAndEstimatedTime(int taskId);
        IEnumerable<OperationDetailsDownload> GetOperationDetailsForDownload(int taskId);
        IEnumerable<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownload(int taskId, bool isIPTarget = false);
        IEnumerable<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownloadByDeviceId(int taskId, string deviceId);
        int CreateTaskDeviceMapping(int taskId, IEnumerable<string> targets);
        int CreateTriggerData(int taskId, TriggerDefinition triggerDefinition);
        int CreateTriggeredTaskDeviceMapping(int taskId, IEnumerable<string> targets);
        IEnumerable<TempOperationResult> GetTempOperationByTaskId(int taskId);
        void EnableOrDisableTasks(int[] tasksIds, bool toggle);
        OperationProgressResult GetOperationProgressByTaskId(int taskId, int? type);
        IEnumerable<OperationResult> GetTempOperationsByTaskId(int taskId);
        /// <summary>
        /// Called with only a task id, this passes isImmediate as true and a null scheduled time.
        /// </summary>
        void ScheduleTask(int taskId, bool isImmediate = true, DateTime? scheduledTime = null);
        ScheduleTaskRequest DeserializelizeSourceFile(Microsoft.AspNetCore.Http.IFormFile request);
        /// <summary>
        /// The caller supplies the memory cache; the translated string is optional and defaults to
        /// null.
        /// </summary>
        string GenegateTaskName(Microsoft.Extensions.Caching.Memory.IMemoryCache memoryCache, string createdBy, string translatedTaskString = null);
        void CancelQuartzScheduledJob(int[] taskIds);
        bool ValidateEnabledTasks(int[] taskIds);
        System.Threading.Tasks.Task<int> CleanupTasks();
        void FailTask(int taskId);
        /// <summary>
        /// This overload takes explicit schedule details in a request, while the next overload
        /// takes only the task id.
        /// </summary>
        List<ConflictingTasks> GetConflictingTasks(TaskScheduleDetailsRequest request, int taskId);
        List<ConflictingTasks> GetConflictingTasks(int taskId);
        bool ValidateChecksum(Microsoft.AspNetCore.Http.IFormFile file);
        void CleanDeadActiveTasks();
        void ScheduleRecurringTask(int taskId, RecurringTaskSettings recurringSettings, DateTime time);
        bool CreateTaskTimeLine(int taskId, List<DateTime> scheduledDates);
        /// <summary>
        /// Days of week are optional and default to null, while monthly dates are passed as a
        /// sequence of ints.
        /// </summary>
        List<DateTime> GetFutureOneYearDates(RecurringTaskScheduleType frequency, DateTime scheduledTime, IEnumerable<int> monthlyDate, DayOfWeek[] DaysOfWeek = null);
        void HandleTasksTimeLine(int taskId);
        void RemoveActiveTasksToComplete();
    }
}
