/*
 * Gathers task-service route templates for tasks, operations and templates, several composed at
 * compile time from TasksRoute, OperationsRoute or ExecuteTriggeredTask. GetMainUrl and
 * TaskRouteHelper join strings with '/' and an optional id, leaving {taskId}, {deviceId}, {type}
 * and similar placeholders as literal text.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager
{
    public class TaskRoutes
    {
		public const string MainServiceRoute = "task-service";

		public const string TasksRoute = "tasks";
		public const string OperationsRoute = "operations";
		public const string GetTaskDetailsRoute = "tasks/{taskId}/details";
		/// <summary>
		/// Carries a query string with its own {includeResult} placeholder after the path.
		/// </summary>
		public const string GetTaskDetailsRouteFull = "tasks/{taskId}/details?includeResult={includeResult}";
		public const string GetTaskDetailsByDeviceId = "tasks/{taskId}/device/{deviceId}";

		public const string ScheduleRoute = "tasks/schedule";
		public const string DeleteRoute = "tasks/delete";

		public const string EditTaskRoute = "tasks/{taskId}/edit";
		public const string ResubmitRoute = "tasks/{taskId}/resubmit";
		public const string CheckProgressRoute = "tasks/{taskId}/progress";
		public const string CancelRoute = "tasks/cancel";
		public const string DownloadTaskResult = "tasks/{taskId}/download-result";

		/// <summary>
		/// Composes to "operations/{type}/assign", with the operation type as a path segment.
		/// </summary>
		public const string RequestAssignRoute = OperationsRoute + "/{type}/assign";
		public const string ReportProgressRoute = OperationsRoute + "/report-progress";
		public const string NotifyFinishedRoute = OperationsRoute + "/notify-finished";
		public const string ExecuteTriggeredTask = "tasks/{taskId}/execute-triggered-task";
		/// <summary>
		/// Extends ExecuteTriggeredTask to "tasks/{taskId}/execute-triggered-task/account-counter".
		/// </summary>
		public const string AccountCounterExecuteTriggeredTask = ExecuteTriggeredTask + "/account-counter";
		
		public const string GetTempOperationsRoute = "operations/{taskId}/tempop-result";

		/// <summary>
		/// Gives "tasks/{toggle}/ToggleTasks", the only mixed-case segment in this class.
		/// </summary>
		public const string ToggleTasks = TasksRoute + "/{toggle}/ToggleTasks";

		public const string OperationProgressRoute = TasksRoute + "/{taskId}/operation-progress";

		public const string SaveTemplateFile = "template/save";
		public const string LoadTemplateFile = "template/load";

		public const string GenerateTaskNameRoute = TasksRoute + "/generate-task-name";
		public const string GetConflictingTasks = TasksRoute + "/conflict-tasks";
		public const string GetConflictingTasksForTaskDetail = TasksRoute + "/{taskId}/details/conflict-tasks";
		public const string GetTempOperations = TasksRoute + "/{taskId}/temp-operations";

		public static string GetMainUrl(string baseAddress)
		{
			return $"{baseAddress}/{MainServiceRoute}";
		}

		/// <summary>
		/// Example: ("h/task-service", TasksRoute, "12") gives "h/task-service/tasks/12".
		/// </summary>
		public static string TaskRouteHelper(string mainTaskManagerAddress, string resourceRoute, string resourceId = null)
			=> resourceId == null ? $"{mainTaskManagerAddress}/{resourceRoute}" : $"{mainTaskManagerAddress}/{resourceRoute}/{resourceId}";
	}
}
