using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Contract for tasks, their persistent and temporary operations, schedules, conflicts and
    /// analytics counts. Most temp methods mirror a persistent one and must be kept in step with
    /// it.
    /// </summary>
    public interface ITaskDataAccess
    {
        /// <summary>
        /// This API is used to create a new task.
        /// </summary>
        /// <param name="taskDefinition">Task Definition.</param>
        /// <returns>Task Id.</returns>
        int CreateTask(CreateTask taskDefinition);

        /// <summary>
        /// This API is used to create a mapping between a view and a task.
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <param name="viewId">View Id</param>
        /// <returns></returns>
        int CreateTaskViewMapping(int taskId, int viewId);

        /// <summary>
        /// This API is used to return details in a task record.
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <param name="includeResult">Include result</param>
        /// <returns></returns>
        IEnumerable<KeyValuePair<string, OperationResult>> GetTaskDetails(int taskId, bool includeResult = false);

        /// <summary>
        /// This API is used to return details by device id in a task record.
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <param name="deviceId">Device id</param>
        /// <returns></returns>
        IEnumerable<OperationResult> GetTaskDetailsByDeviceId(int taskId, string deviceId, bool includeResult = false);

        /// <summary>
        /// This API is used to return all task type definition.
        /// </summary>
        /// <returns></returns>
        TaskListUiResponse GetTasksByType(GetTaskListRequest request, IEnumerable<TasksFilterConstraint> constraints, string userLanguage, string[] deviceIds = null);

        /// <summary>
        /// This API is used to return all the task ids which are having status in scheduled or inprogress or suspended.
        /// </summary>
        /// <returns>Task ids in list format</returns>
        IEnumerable<int> GetActiveDiscoveryTaskIds();

        /// <summary>
        /// Gets the TaskDetails by TaskId.
        /// </summary>
        /// <returns>TaskDetails</returns>
        TaskListResult GetTaskByTaskId(int taskId);

        /// <summary>
        /// This API is used to edit an existed task.
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <param name="task">Task Data</param>
        /// <returns>Reresult of the query </returns>
        bool EditTask(int taskId, CreateTask task);

        /// <summary>
        /// Gets the tasks Status to filters.
        /// </summary>
        /// <param name="taskIds"></param>
        /// <returns></returns>
        Dictionary<int, Status> GetTasksStatus(int[] taskIds);

        /// <summary>
        /// This API is used to delete a  tasks.
        /// </summary>
        /// <param name="tasks">Task Ids</param>
        /// <returns>Result of query</returns>
        bool DeleteTasks(int[] tasks);

        /// <summary>
        /// Updates the tasks to cancelling.
        /// </summary>
        /// <param name="taskIds"></param>
        /// <returns></returns>
        int UpdateTaskToCancelling(int[] taskIds);

        /// <summary>
        /// This API is used to update task operation after finished all the operations .
        /// </summary>
        /// <returns>True if operation is successfull, else 0</returns>
        int UpdateTaskStatusAfterAllOperationsFinished(int taskId, int statusId);

        /// <summary>
        /// This api is used to update operation progress.
        /// </summary>
        /// <param name="progress">Object of the operation progress</param>
        /// <returns>Status of the operation.</returns>
        int UpdateOperationProgress(OperationProgressUpdate progress);

        /// <summary>
        /// Gets the count of failed Operation Ids of Task
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        int GetFailedOperationsCount(int taskId);

        /// <summary>
        /// This API is used to update the status of the operation.
        /// </summary>
        /// <param name="operationStatus">Object contains operation id, status, status info</param>
        /// <param name="progresss">current progress of the operation.</param>
        /// <returns>Status of the operation.</returns>
        int UpdateOperationStatus(OperationStatusUpdate operationStatus, int progresss);

        /// <summary>
        /// This API is used to update the status of the operation.
        /// </summary>
        /// <param name="opId">Operation Id</param>
        /// <param name="status">Operation Status</param>
        /// <param name="statusInfo">Operation Status Info</param>
        /// <returns>Status of the operation</returns>
        int UpdateOperationStatus(int opId, OperationKind opKind, OperationStatus status, OperationProgress progress = OperationProgress.None, OperationStatusInfo statusInfo = OperationStatusInfo.Empty);

        /// <summary>
        /// This API is used to update the running operation to queued during the app shutdown for pending and running, because the thread will be shutdown.
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>Status</returns>
        int UpdateRunningOperationStatus(int taskId, OperationStatus status, OperationStatusInfo statusInfo, OperationProgress progress);

        /// <summary>
        /// This API is used to get device id by operation.
        /// </summary>
        /// <param name="operationId">Operation id</param>
        /// <returns>Operation Info object</returns>
        OperationInfo GetTaskDeviceByOperationId(int operationId);

        /// <summary>
        /// Get temp operation info.
        /// </summary>
        /// <param name="operationId">Operation id</param>
        /// <returns>Operation Info object</returns>
        OperationInfo GetTempOperationInfo(int operationId);

        /// <summary>
        /// This API is used to create operation.
        /// </summary>
        /// <param name="operation">Operation object</param>
        /// <returns>Operation id</returns>
        int CreateOperation(CreateOperation operation);

        /// <summary>
        /// This API is used to get all task operation progress
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>Task progress</returns>
        Dictionary<int, OperationProgress> GetTaskOperationProgress(int taskId);

        /// <summary>
        /// This API is used to get all temp task operation progress
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>Task progress</returns>
        Dictionary<int, OperationProgress> GetTempTaskOperationProgress(int taskId);

        /// <summary>
        /// Gets the operation progress and operations estimated times.
        /// </summary>
        /// <param name="taskIds">The task identifiers for which progress and operations estimated times will be returned.</param>
        /// <returns>The operations progress and operations estimated times.</returns>
        IEnumerable<OperationProgressAndEstTime> GetTaskListOperationsProgress(IEnumerable<int> taskIds, bool useTempOperations = false);

        /// <summary>
        /// This API is used to update operation retry attempt
        /// </summary>
        /// <param name="retryAttempts">Retry attempts</param>
        /// <param name="operationId">Operation id</param>
        /// <param name="progress">Operation progress</param>
        /// <returns>Status</returns>
        int UpdateOperationRetryAttempts(int retryAttempts, int operationId, int progress, OperationStatusInfo StatusInfo);

        /// <summary>
        /// This API is used to get task, device and status for download.
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>Device operation status detail</returns>
        IEnumerable<OperationDetailsDownload> GetOperationDetailsForDownload(int taskId);

        /// <summary>
        /// This API is used to get devices info for task download
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        IEnumerable<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownload(int taskId);

        /// <summary>
        /// This API is used to get the discovered device info for a task download.
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <param name="deviceId">Device Id</param>
        /// <returns>Device's information</returns>
        IEnumerable<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownloadByDeviceId(int taskId, string deviceId);

        /// <summary>
        /// Update status and startTime based on the statusId
        /// </summary>
        /// <param name="taskId">Task Details</param>
        /// <param name="statusId">Id updating referring </param>
        /// <returns>status</returns>
        int UpdateTaskStatusStartTime(int taskId, int statusId);

        /// <summary>
        /// This API is used to create a mapping between device targets and a task.
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <param name="targets">Device targets(Ids)</param>
        /// <returns></returns>
        int CreateTaskDeviceMapping(int taskId, IEnumerable<string> targets);

        /// <summary>
        /// Create temp operation.
        /// </summary>
        /// <param name="operation">Operation object</param>
        /// <returns>Operation id</returns>
        int CreateTempOperation(CreateTempOperation operation);

        /// <summary>
        /// This API is used to update operation retry attempt
        /// </summary>
        /// <param name="retryAttempts">Retry attempts</param>
        /// <param name="operationId">Operation id</param>
        /// <returns>Status</returns>
        int UpdateTempOperationRetryAttempts(int retryAttempts, int operationId);

        /// <summary>
        /// This api is used to update operation progress.
        /// </summary>
        /// <param name="progress">Object of the operation progress</param>
        /// <returns>Status of the operation.</returns>
        public int UpdateTempOperationResult(OperationStatusUpdate operationStatus, int progress);

        /// <summary>
        /// Gets the count of failed Operation Ids of Task
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public int GetFailedTempOperationsCount(int taskId);

        /// <summary>
        /// Creates a mapping between device targets and a triggered task.
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <param name="targets">Device targets(Ids)</param>
        /// <returns>The identifier of the new triggered task.</returns>
        int CreateTriggeredTaskDeviceMapping(int taskId, IEnumerable<string> targets);

        /// <summary>
        /// Create trigger type and data
        /// </summary>
        /// <param name="taskId">Task Id</param>
        int CreateTriggerData(int taskId, CreateTrigger triggerData);

        /// <summary>
        /// This API is used to return the temp operations by taskid
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>List of Temp Operation</returns>
        List<OperationType> GetTempOperationTypeByTaskId(int taskId);

        /// <summary>
        /// This Api is used to return the operations by taskid
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>List of Persisted Operation</returns>
        List<OperationType> GetOperationTypeByTaskId(int taskId);

        /// <summary>
        /// This api is used to fetch temp operation data for notification process
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <returns>Task Operation Result</returns>
        IEnumerable<TempOperationResult> GetTempOperationByTaskId(int taskId);

        /// <summary>
        /// This API is to toggle active value
        /// </summary>
        /// <param name="tasksIds">Integer array of task id</param>
        /// <param name="toggle">boolean value to toggle</param>
        void EnableOrDisableTasks(int[] tasksIds, bool toggle);

        /// <summary>
        /// Get Quartz job ids by taskIds
        /// </summary>
        /// <param name="tasksIds">Integer array of task id</param>
        List<string> GetQuartzJobIdsByTaskIds(int[] tasksIds);

        /// <summary>
        /// Remove jobid by taskIds
        /// </summary>
        /// <param name="tasksIds">Integer array of task id</param>
        void DeleteJobIdByTaskIds(int[] tasksIds);

        /// <summary>
        /// Update JobId
        /// </summary>
        /// <param name="taskId">taskid to update jobid</param>
        /// <param name="jobId">jobid to update</param>
        void UpdateJobId(int taskId, string jobId);

        /// <summary>
        /// Select TaskDetails By TaskIds
        /// </summary>
        /// <param name="tasksIds">Integer array of task id</param>
        List<TaskListResult> GetTasksByIds(int[] tasksIds);

        /// <summary>
        /// Try to get persistetd operation id by operation logic
        /// </summary>
        int TryGetPersistentOperation(int taskId, OperationType operationType, string target);

        /// <summary>
        /// Try to get temp operation id by operation logic
        /// </summary>
        int TryGetTempOperation(int taskId, OperationType operationType, string target);

        /// <summary>
        /// This API is used to Get all OperationProgress by TaskId.
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>OperationProgress OR Null</returns>
        OperationProgressResult GetOperationProgressByTaskId(int taskId);

        /// <summary>
        /// This API is used to return temp operations by task id.
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <returns>Temp operations</returns>
        IEnumerable<OperationResult> GetTempOperationsByTaskId(int taskId);

        /// <summary>
        /// Get device count for tasks.
        /// </summary>
        /// <returns>Count of devices associate to perticular task</returns>
        List<TaskDeviceCount> GetDeviceCountForTasks();

        /// <summary>
        /// Retrieve the operations counts for existing tasks
        /// </summary>
        /// <returns></returns>
        List<OperationsCount> GetOperationCountForTasks();

        /// <summary>
        /// This API is used to return all persistent tasks basic info.
        /// </summary>
        /// <returns></returns>
        List<TaskListResult> GetAllPersistentTasks();

        /// <summary>
        /// This API is used to return the count of scheduled tasks.
        /// </summary>
        /// <returns>count</returns>
        long GetScheduledTasksCount();

        /// <summary>
        /// This API is used to return triggered tasks count.
        /// </summary>
        /// <returns>count</returns>
        long GetTriggeredTasksCount();

        /// <summary>
        /// This API is used to return the count of the task created from the last updated time.
        /// </summary>
        /// <param name="createTime">last updated time</param>
        /// <returns></returns>
        long GetTotalCreatedTasksCount(DateTime? createTime);

        /// <summary>
        /// This API is used to return the immediate task created from the last updated time.
        /// </summary>
        /// <param name="createTime">lst updated time</param>
        /// <returns></returns>
        long GetImmediateCreatedTasksTypeCount(DateTime? createTime);

        /// <summary>
        /// This API is used to return the scheduled task created from the last updated time.
        /// </summary>
        /// <param name="createTime">last updated time</param>
        /// <returns></returns>
        long GetScheduledCreatedTasksTypeCount(DateTime? createTime);

        /// <summary>
        /// This API is used to return the triggered task created from the last updated time.
        /// </summary>
        /// <param name="createTime">last updated time</param>
        /// <returns></returns>
        long GetTriggeredCreatedTaskTypeCount(DateTime? createTime);

        /// <summary>
        /// This API is used to return the TaskGeneralInformation JSON data.
        /// </summary>
        /// <param name="createTime">last updated time</param>
        /// <returns>Data model</returns>
        List<TaskGeneralInfoCollector> GetTaskGeneralInfoDataCollector(DateTime? createTime);

        /// <summary>
        /// This API is used to Get total tasks count which has polling schedule.
        /// </summary>
        /// <returns></returns>
        List<PollingRelatedTasks> GetPollingRelatedTasks();

        /// <summary>
        /// This API is used to get Apps installed count.
        /// </summary>
        /// <param name="createTime">lastUpdatedTimeEastern</param>
        /// <returns></returns>
        long GetInstalledApplicationCount(DateTime? createTime);

        /// <summary>
        /// This API is used to get apps activated count.
        /// </summary>
        /// <param name="createTime">createTime</param>
        /// <returns></returns>
        long GetActivatedApplicationCount(DateTime? createTime);

        /// <summary>
        /// This API is used to get total apps actiavted and installed count.
        /// </summary>
        /// <param name="createTime">createTime</param>
        /// <returns>Count</returns>
        long GetActiavtedAndInstalledCount(DateTime? createTime);

        /// <summary>
        /// This API is used to Get Deactivated app count.
        /// </summary>
        /// <param name="createTime">createTime</param>
        /// <returns>count</returns>
        long GetDeactivatedCount(DateTime? createTime);

        /// <summary>
        /// This API is used to Create cancelled opteration details.
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        int CreateCancelledOperation(CreateCancelledOperations operation);

        /// <summary>
        /// This API is used to check if the task has operations which does not have started progress
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <returns>True if operation is started processing</returns>
        bool IsTaskOperationsProcessing(int taskId);

        /// <summary>
        /// This API is used to check if the temp task has operations which does not have started progress
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <returns>True if operation is started processing</returns>
        bool IsTempTaskOperationsProcessing(int taskId);

        /// <summary>
        /// This API is used to get view name by view id.
        /// </summary>
        /// <param name="viewId">View Id</param>
        /// <returns>View Name</returns>
        string GetViewName(int viewId);

        /// <summary>
        /// This API will get the base info for the device
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        /// <returns>Base info.</returns>
        DeviceBaseInfoLight GetBaseInfo(string deviceId);

        /// <summary>
        /// Removes stale task data; the set removed is decided by the implementation.
        /// </summary>
        void CleanupTasks();

        /// <summary>
        /// Pairs each task id with a device id; a task with several devices appears once per
        /// device.
        /// </summary>
        List<KeyValuePair<int, string>> GetTaskDeviceMapping(IEnumerable<int> taskIds);

        /// <summary>
        /// Returns ids of tasks that are in the cancelling state.
        /// </summary>
        List<int> GetCancellingTasks();

        /// <summary>
        /// This API is used to get the existing tasks that have the same given devices and are Exclusive and are not yet completed.
        /// </summary>
        /// <param name="deviceIds">The list of device Ids.</param>
        /// <returns>A list of conflicting tasks along with the devices.</returns>
        List<ConflictingTasks> GetActiveConflictingTasksByDeviceIds(IEnumerable<string> deviceIds, int taskId);

        /// <summary>
        /// Finds tasks scheduled at the given time that share devices with the given task,
        /// excluding the task itself.
        /// </summary>
        List<ConflictingTasks> GetScheduledConflictingTasksByDeviceIds(IEnumerable<string> deviceIds, DateTime time, int taskId);

        /// <summary>
        /// Same as the device-based check but the targets are taken from a view.
        /// </summary>
        List<ConflictingTasks> GetScheduledConflictingByView(int viewId, DateTime time, int taskId);

        /// <summary>
        /// Finds triggered tasks whose trigger overlaps the given one on the same devices.
        /// </summary>
        List<ConflictingTasks> GetTriggeredConflictingTasksByDeviceIds(IEnumerable<string> deviceIds, TriggerDefinition trigger, int taskId);

        /// <summary>
        /// Trigger overlap check with targets taken from a view.
        /// </summary>
        List<ConflictingTasks> GetTriggeredConflictingByView(int viewId, TriggerDefinition trigger, int taskId);

        /// <summary>
        /// Lists conflicts for an existing task, using its stored targets and schedule.
        /// </summary>
        List<ConflictingTasks> GetConflictingTasksForTaskDetail(int taskId);

        /// <summary>
        /// Returns the device ids mapped to the task.
        /// </summary>
        List<string> GetDevicesByTaskId(int taskId);

        /// <summary>
        /// Returns the stored JSON definition of the task.
        /// </summary>
        string GetJsonDefinition(int taskId);

        /// <summary>
        /// Clears tasks that are marked active but no longer run.
        /// </summary>
        void CleanDeadActiveTasks();

        /// <summary>
        /// Insert or update the scheduled date inside the TimeLine Table
        /// </summary>
        /// <param name="taskId">int taskId</param>
        /// <param name="scheduledDates"></param>
        /// <returns></returns>
        bool CreateTaskTimeLine(int taskId, List<DateTime> scheduledDates);

        /// <summary>
        /// Move next date in the timeline into the column UTCTime as "Scheduled date until its within the timeline table."
        /// </summary>
        /// <param name="taskId">int taskId</param>
        /// <returns></returns>
        void UpdateScheduledTimeFromTimeline(int taskId);

        /// <summary>
        /// This API is used to get the timeline record's scheduled time from a field of the second table.
        /// </summary>
        /// <param name="day">NULL for daily tasks, specific day of the week for weekly tasks.</param>
        /// <returns>The last scheduled time till one year.</returns>
        DateTime GetLastTimelineDate(int taskId, DayOfWeek? day = null);

        /// <summary>
        /// Get recurring conflicting tasks by device IDs
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="deviceIds"></param>
        /// <param name="frequency"></param>
        /// <param name="time"></param>
        /// <param name="datetimes"></param>
        /// <returns></returns>
        List<ConflictingTasks> GetRecurringConflictingByDeviceIds(int taskId, List<string> deviceIds, RecurringTaskScheduleType frequency, string time, string[] datetimes);

        /// <summary>
        /// Get recurring conflicting tasks by view ID
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="viewId"></param>
        /// <param name="frequency"></param>
        /// <param name="time"></param>
        /// <param name="datetimes"></param>
        /// <returns></returns>
        List<ConflictingTasks> GetRecurringConflictingByView(int taskId, string viewId, RecurringTaskScheduleType frequency, string time, string[] datetimes);

        /// <summary>
        /// This API is used to get all of the active tasks.
        /// </summary>
        /// <returns>Task list</returns>
        List<TaskListResult> GetAllActiveTaskIds();

        /// <summary>
        /// This API is used to get devices info from gateway discovery for task download
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <returns>IEnumerable data</returns>
        IEnumerable<DeviceInfoTaskResultDownload> GetGatewayDiscoveryInfoForTaskDownload(int taskId);

        /// <summary>
        /// Retrive the device count for a specific operation in a specific task
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <param name="operationType">Operation type</param>
        /// <returns>The number of devices</returns>
        long GetOperationTargetsCount(int taskId, OperationType operationType);

        /// <summary>
        /// Select not completed tasks by task type.
        /// </summary>
        /// <param name="taskType">Task type</param>
        IEnumerable<int> SelectNotCompletedTasksByTaskType(TaskType taskType);

        /// <summary>
        /// This API is used to get the succeed and skipped operation count for task download.
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <returns>Succeed and skipped operation count</returns>
        int GetSucceedSkippedOperationCount(int taskId);
    }
}
