/*
 * Declares the query text the task data layer needs as abstract read-only string properties, so
 * each concrete provider supplies its own version of every statement and callers can rely on this
 * base type or IQueryProviderType alone. The class has no fields, constructor logic or method
 * bodies. Every member is a getter that a subclass must override, and a subclass that leaves one
 * out will not compile unless it is abstract too. The members are grouped by task listing,
 * operation updates, status checks, counts, conflict detection and timeline handling.
 */
#region Using Directive
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;
#endregion

namespace OBROVIK.DataAccess.Data.Task.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// These are the only non-string members: each override returns a string-to-string map, one
        /// named for task listings and one for task counts, rather than a single query.
        /// </summary>
        public abstract Dictionary<string, string> taskTypes { get; } 
        public abstract Dictionary<string, string> taskCountTypes { get; } 
        /// <summary>
        /// Nothing in this class composes, checks or caches these strings; whatever text an
        /// override returns is what callers receive.
        /// </summary>
        public abstract string TryGetPersistentOperation { get; } 

        public abstract string SelectViewName { get; } 

        public abstract string SelectBaseInfo  { get; }
        public abstract string TryGetTempOperation { get; }

        public abstract string EnableOrDisableTasks { get; }

        /// <summary>
        /// Three members are named for reading, deleting and updating Quartz job ids by task id,
        /// the link between a task and its scheduler job.
        /// </summary>
        public abstract string GetQuartzJobIdByTaskIds { get; }
        public abstract string DeleteQuartzJobIdByTaskIds { get; }
        public abstract string UpdateQuartzJobIdByTaskId { get; }
        public abstract string SelectTasksByTaskIds { get; }
        public abstract string SelectPersistentTasks { get; }
        public abstract string SelectTasksAll { get; }
        public abstract string SelectActiveTasks { get; }
        public abstract string SelectActiveDiscoveryTaskIds { get; }
        public abstract string SelectScheduledTasks { get; }
        public abstract string SelectCompletedTasks { get; }
        public abstract string SelectDevicesTasks { get; }
        public abstract string SelectTaskByTaskId { get; }
        /// <summary>
        /// Four operation selections vary along two axes named in them: with or without a device id
        /// filter, and with or without operation results.
        /// </summary>
        public abstract string SelectOperationsByTaskIdNoResult { get; }
        public abstract string SelectOperationsByTaskIdIncludeResult { get; }
        public abstract string SelectOperationsByDeviceIdAndTaskIdNoResult { get; }
        public abstract string SelectOperationsByDeviceIdAndTaskIdIncludeResult { get; }

        public abstract string UpdateTasktoCancelled { get; }
        public abstract string UpdateTasktoCancelling { get; }

        /// <summary>
        /// Several create members share names with model classes in the Models namespace, such as
        /// CreateTask, CreateOperation and CreateTempOperation, which carry per-row values under
        /// those names.
        /// </summary>
        public abstract string CreateTask { get; }
        public abstract string CreateTaskViewMapping { get; }
        public abstract string CreateTaskTriggerSettings { get; }
        public abstract string CreateTaskDeviceMapping { get; }
        public abstract string CreateTriggerTaskDeviceMapping { get; }
        public abstract string CreateOperation { get; }
        public abstract string CreateCancelledOperation { get; }
        public abstract string CreateTempOperation { get; }

        public abstract string UpdateTask { get; }
        public abstract string DeleteTasks { get; }

        public abstract string TaskStatus { get; }
        /// <summary>
        /// Many members here and below exist in an Operation and a TempOperation form; each is a
        /// separate property that a subclass overrides on its own.
        /// </summary>
        public abstract string UpdateOperationProgress { get; }
        public abstract string UpdateTempOperationProgress { get; }
        public abstract string UpdateOperationStatus { get; }
        public abstract string UpdateOperationStatusWOResult { get; }
        public abstract string UpdateTempOperationStatus { get; }
        public abstract string UpdateTempOperationResult { get; }
        public abstract string UpdateOperationRetryAttempts { get; }
        public abstract string UpdateTempOperationRetryAttempts { get; }

        public abstract string UpdateTaskStatus { get; }
        public abstract string UpdateTaskStatusOtherStatus { get; }
        /// <summary>
        /// The Check members are named as existence tests over a task's operations, for failed,
        /// skipped or succeeded, and processing states, plus temp variants.
        /// </summary>
        public abstract string CheckAnyFailedOperation { get; }
        public abstract string CheckAnySkippedSucceedOperation { get; }
        public abstract string CheckAnyProcessingOperation { get; }
        public abstract string CheckAnyProcessingOperationTempTask { get; }
        public abstract string CheckAnyFailedTempOperation { get; }
        public abstract string TaskIdDeviceIdByOperationId { get; }
        public abstract string TempOperationInfo { get; }
        public abstract string SelectOperationProgressByTaskId { get; }
        public abstract string SelectTempOperationProgressByTaskId { get; }
        public abstract string SelectOperationProgressbyTaskIds { get; }
        public abstract string SelectTempOperationProgressbyTaskIds { get; }
        public abstract string SelectOperationsForDownload { get; }
        public abstract string SelectModelInfoGroupByStatus { get; }
        public abstract string SelectGatewayDiscoveryInfoGroupByStatus { get; }
        public abstract string SelectModelInfoGroupByStatusByDeviceId { get; }
        public abstract string SelectOperationTypeByTaskId { get; }
        public abstract string SelectTempOperationType { get; }
        public abstract string SelectTempOperationByTaskId { get; }
        public abstract string SelectDeviceOperationProgressByTaskId { get; }
        public abstract string SelectTempOperationsByTaskId { get; }
        public abstract string SelectDeviceCount { get; }
        public abstract string SelectOperationCount { get; }

        /// <summary>
        /// Count members are named by schedule kind: scheduled, triggered and immediate, plus an
        /// overall created-type count.
        /// </summary>
        public abstract string ScheduledTasksCount { get; }
        public abstract string TriggeredTasksCount { get; }
        public abstract string TriggeredCreatedTaskTypeCount { get; }
        public abstract string ScheduledCreatedTaskTypeCount { get; }
        public abstract string CreatedTaskTypeCount { get; }
        public abstract string ImmediateCreatedTaskTypeCount { get; }
        public abstract string TaskGeneralInfo { get; }
        public abstract string OperationCollectorInfo { get; }
        public abstract string SelectPoolingTasks { get; }
        public abstract string SelectInstalledApplicationCount { get; }
        public abstract string SelectActivatedApplicationCount { get; }
        public abstract string SelectDeactivatedApplicationCount { get; }
        public abstract string SelectActivatedAndInstalled { get; }
        public abstract string DeleteImpersistentTasks { get; }

        public abstract string SelectTaskDeviceMapping { get; }
        public abstract string GetCancellingTasks { get; }
        /// <summary>
        /// Conflict members come per schedule kind and per target (device ids or view), plus
        /// variants for each task list; recurring ones appear further down.
        /// </summary>
        public abstract string GetActiveConflictingTasksByDeviceIds { get; }
        public abstract string GetScheduledConflictingTasksByDeviceIds { get; }
        public abstract string GetTriggeredConflictingTasksByDeviceIds { get; }
        public abstract string GetTriggeredConflictingTasksByView { get; }
        public abstract string GetScheduledConflictingByView { get;  }
        public abstract string GetTaskType { get; }
        public abstract string ConflictTasksForCompleteTaskList { get; }
        public abstract string ConflictTasksForActiveTaskList { get; }
        public abstract string ConflictScheduleTasksForScheduleTaskListDevice { get; }
        public abstract string ConflictScheduleTasksForScheduleTaskListView { get; }
        public abstract string ConflictTriggerTasksForScheduleTaskListDevice { get; }
        public abstract string ConflictTriggerTasksForScheduleTaskListView { get; }

        /// <summary>
        /// These two keep an underscore prefix but are public abstract properties overridden like
        /// every other member.
        /// </summary>
        public abstract string _selectDeviceByTaskId { get; }
        public abstract string _selectDeviceByTriggerTaskId { get; }

        public abstract string SelectJsonDefinition { get; }
        public abstract string CleanDeadActiveTasks { get; }

        /// <summary>
        /// Timeline members are named for writing a task timeline, reading its last date with a
        /// weekly variant, and moving a task's scheduled time from it.
        /// </summary>
        public abstract string CreateTaskTimeline { get; }
        public abstract string GetLastTimelineDate { get; }
        public abstract string GetLastTimelineDateForWeek { get; }
        public abstract string GetRecurringConflictingTasksByDeviceIds { get; }
        public abstract string GetRecurringConflictingTasksByViewId { get; }
        public abstract string ConflictRecurringTasksForScheduleTaskListView { get; }
        public abstract string ConflictRecurringTasksForScheduleTaskListDevice { get; }
        public abstract string UpdateScheduledTimeFromTimeline { get; }
        /// <summary>
        /// Adding a member anywhere in this class forces every concrete provider to implement it,
        /// because abstract properties have no default body.
        /// </summary>
        public abstract string GetAllActiveTaskIds { get; }
        public abstract string UpdateOperationStatusByTaskId { get; }
        public abstract string SelectOperationTargetsCount { get; }
        public abstract string SelectNotCompletedTasksByTaskType { get; }
        }
}
