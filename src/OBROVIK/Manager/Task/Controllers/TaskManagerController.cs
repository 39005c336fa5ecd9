/*
 * Every route hands its work to ITaskService. The creating routes (schedule, resubmit and
 * triggered execution) all go through CreateTask, which stores the task row first, then its target
 * mappings and timeline, and finally has ScheduleJob give it a Quartz job. EditTask, CancelTasks
 * and DeleteTasks cancel the Quartz job before changing the stored task. ScheduleTask,
 * ResubmitTask, EditTask and the triggered routes return the task's id, and the memory cache is
 * used only for naming tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;

namespace OBROVIK.Manager.Task.Controllers
{
    /// <summary>
    /// The task manager's routes as the services (TaskManagerClient) and the workers call them, server to server and
    /// with no session, like the registry's. The callers keep a route's placeholder ("{taskId}") in the path as text
    /// and append the value, so the templates hold it as a literal ("{{taskId}}").
    /// </summary>
    [ApplicationRoute(typeof(TaskManagerServiceDescriptor))]
    [ApiExplorerSettings(IgnoreApi = true)]
    [UnhandledExceptionFilter(typeof(TaskManagerController))]
    public class TaskManagerController : Controller
    {
        private readonly ITaskService taskService;

        /// <summary>
        /// Only passed on to GenegateTaskName.
        /// </summary>
        private readonly IMemoryCache memoryCache;

        public TaskManagerController(ITaskService taskService, IMemoryCache memoryCache)
        {
            this.taskService = taskService;
            this.memoryCache = memoryCache;
        }

        [HttpPost]
        [Route("tasks/schedule")]
        public int ScheduleTask([FromBody] ScheduleTaskRequest request)
        {
            return this.CreateTask(request);
        }

        /// <summary>
        /// A finished task runs again as a new task with the given definition.
        /// </summary>
        [HttpPost]
        [Route("tasks/{{taskId}}/resubmit/{taskId}")]
        public int ResubmitTask(int taskId, [FromBody] ScheduleTaskRequest request)
        {
            return this.CreateTask(request);
        }

        [HttpPut]
        [Route("tasks/{{taskId}}/edit/{taskId}")]
        public int EditTask(int taskId, [FromBody] ScheduleTaskRequest request)
        {
            // The old job is cancelled first, so after the edit only the job that ScheduleJob
            // makes from the new definition remains, and none if the edited task is disabled.
            this.taskService.CancelQuartzScheduledJob(new[] { taskId });
            this.taskService.EditTask(taskId, new CreateTask(request));
            this.ScheduleJob(taskId, request);
            // The edited task keeps its id, and no new task is created.
            return taskId;
        }

        /// <summary>
        /// A triggered task runs as an immediate copy, on the targets given or else on its own.
        /// </summary>
        [HttpPost]
        [Route("tasks/{{taskId}}/execute-triggered-task/{taskId}")]
        public int ExecuteTriggeredTask(int taskId, [FromBody] List<OperationTarget> targets)
        {
            // JsonDefinitions holds the request the triggered task was stored with, and the copy
            // starts from it.
            var request = JsonConvert.DeserializeObject<ScheduleTaskRequest>(this.taskService.GetTaskByTaskId(taskId).JsonDefinitions);
            // Only a missing body keeps the stored targets; an empty list replaces them with none.
            request.Targets = targets ?? request.Targets;
            // Immediate makes CreateTask skip the trigger branch and makes ScheduleJob schedule
            // the copy even when the stored definition is disabled.
            request.Schedule = TaskTrigger.Immediate;
            request.ScheduleTime = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow);
            // The copy is a new task with its own id, and the triggered task stays as it was.
            return this.CreateTask(request);
        }

        [HttpPost]
        [Route("tasks/{{taskId}}/execute-triggered-task/account-counter/{taskId}")]
        public int ExecuteAccountCounterTriggeredTask(int taskId, [FromBody] List<AccountCounterOperationTarget> targets)
        {
            // Only Target and TargetType are carried over. A missing body becomes null and so
            // keeps the stored targets.
            return this.ExecuteTriggeredTask(taskId, targets?.Select(t => new OperationTarget { Target = t.Target, TargetType = t.TargetType }).ToList());
        }

        [HttpPost]
        [Route("tasks/cancel")]
        public IActionResult CancelTasks([FromBody] TaskIdsRequest request)
        {
            // The jobs of all the ids are cancelled before the tasks are marked cancelled.
            this.taskService.CancelQuartzScheduledJob(request.TaskIds);
            this.taskService.UpdateTaskToCancelled(request.TaskIds);
            return this.Ok();
        }

        [HttpDelete]
        [Route("tasks/delete")]
        public IActionResult DeleteTasks([FromBody] TaskIdsRequest request)
        {
            this.taskService.CancelQuartzScheduledJob(request.TaskIds);
            this.taskService.DeleteTasks(request.TaskIds);
            return this.Ok();
        }

        [HttpPost]
        [Route("tasks/{{toggle}}/ToggleTasks/{toggle}")]
        public IActionResult ToggleTasks(bool toggle, [FromBody] TaskIdsRequest request)
        {
            // Only enabling is validated, and if validation fails none of the tasks changes.
            if (toggle && !this.taskService.ValidateEnabledTasks(request.TaskIds))
            {
                return this.BadRequest();
            }

            this.taskService.EnableOrDisableTasks(request.TaskIds, toggle);
            return this.Ok();
        }

        /// <summary>
        /// Without a translated name pattern the name is the time stamp alone.
        /// </summary>
        [HttpPost]
        [Route("tasks/generate-task-name")]
        public string GenerateTaskName([FromForm] string translatedTaskString)
        {
            return this.taskService.GenegateTaskName(this.memoryCache, this.User?.Identity?.Name ?? string.Empty, translatedTaskString ?? "{0}");
        }

        [HttpGet]
        [Route("tasks/{{taskId}}/details/{taskId}")]
        public TaskDetailsResult GetTaskDetails(int taskId, [FromQuery] bool includeResult = false)
        {
            // Results are left out unless the query sets includeResult=true.
            return this.taskService.GetTaskDetails(taskId, includeResult);
        }

        [HttpGet]
        [Route("tasks/{{taskId}}/progress/{taskId}")]
        public TaskStatusResult CheckTaskProgress(int taskId)
        {
            var progress = this.taskService.GetTaskProgressInPercentageAndEstimatedTime(taskId);
            // Item1 of the progress pair is the percentage and Item2 the estimated time. The
            // status is looked up by the task id in what GetTasksStatus returns for the one-id
            // list.
            return new TaskStatusResult { TaskStatus = this.taskService.GetTasksStatus(new[] { taskId })[taskId], PercentageDone = progress.Item1, TimeNeeded = progress.Item2 };
        }

        [HttpGet]
        [Route("tasks/{{taskId}}/operation-progress/{taskId}")]
        public OperationProgressResult GetOperationProgress(int taskId, [FromQuery] int? type = null)
        {
            return this.taskService.GetOperationProgressByTaskId(taskId, type);
        }

        [HttpGet]
        [Route("operations/{{taskId}}/tempop-result/{taskId}")]
        public IEnumerable<TempOperationResult> GetTempOperationResult(int taskId)
        {
            return this.taskService.GetTempOperationByTaskId(taskId);
        }

        [HttpGet]
        [Route("operations/{{type}}/assign/{type}")]
        public AssignOperationResult RequestAssignOperation(OperationType type)
        {
            return this.taskService.RequestAssignOperation(type);
        }

        [HttpPost]
        [Route("operations/report-progress")]
        public int ReportOperationProgress([FromBody] OperationProgressUpdate progress)
        {
            return this.taskService.ReportOperationProgress(progress);
        }

        [HttpPost]
        [Route("operations/notify-finished")]
        public int NotifyOperationFinished([FromBody] OperationStatusUpdate operationStatus)
        {
            return this.taskService.NotifyOperationFinished(operationStatus);
        }

        /// <summary>
        /// Stores the task with its targets (a view or the devices; a triggered task also its trigger) and its
        /// timeline, and schedules it.
        /// </summary>
        private int CreateTask(ScheduleTaskRequest request)
        {
            // The task row comes first because every mapping and the timeline below need its id.
            int taskId = this.taskService.CreateTask(new CreateTask(request));
            // Only the first View target counts. int.Parse reads its Target as a view id and
            // throws a FormatException for anything that is not an integer.
            var view = request.Targets.FirstOrDefault(t => t.TargetType == TargetType.View);
            // Device targets are collected even when a view is present, but they are used only by
            // the triggered branch or when there is no view.
            var deviceIds = request.Targets.Where(t => t.TargetType == TargetType.Device).Select(t => t.Target).ToList();
            if (view != null)
            {
                this.taskService.CreateTaskViewMapping(taskId, int.Parse(view.Target));
            }

            // A triggered task gets its trigger and its devices but no timeline and no job, and
            // returns here. It runs through the immediate copies that ExecuteTriggeredTask
            // creates.
            if (request.Schedule == TaskTrigger.Trigerred)
            {
                this.taskService.CreateTriggerData(taskId, request.TriggerDefinition);
                this.taskService.CreateTriggeredTaskDeviceMapping(taskId, deviceIds);
                return taskId;
            }

            // With a view, the device targets are not mapped, so a request with a view and two
            // devices maps the view only.
            if (view == null)
            {
                this.taskService.CreateTaskDeviceMapping(taskId, deviceIds);
            }

            var time = DateTimeUtil.MilliSecToDateTime(request.ScheduleTime);
            var recurring = request.RecurringTaskSettings;
            // A recurring task gets its dates over the next year from GetFutureOneYearDates, and
            // any other task gets a single entry at its ScheduleTime.
            this.taskService.CreateTaskTimeLine(taskId, request.Schedule == TaskTrigger.Recurring
                ? this.taskService.GetFutureOneYearDates(recurring.Frequency, time, recurring.DaysOfMonth, recurring.DaysOfWeek)
                : new List<DateTime> { time });
            this.ScheduleJob(taskId, request);
            return taskId;
        }

        /// <summary>
        /// A disabled task gets its job when it is enabled (ToggleTasks); a run of a triggered task is never disabled.
        /// </summary>
        private void ScheduleJob(int taskId, ScheduleTaskRequest request)
        {
            // A disabled Immediate task is still scheduled, while a disabled task of any other
            // trigger returns here. A Triggered task passes this check, but neither branch below
            // schedules it.
            if (!request.IsEnabled && request.Schedule != TaskTrigger.Immediate)
            {
                return;
            }

            var time = DateTimeUtil.MilliSecToDateTime(request.ScheduleTime);
            if (request.Schedule == TaskTrigger.Recurring)
            {
                this.taskService.ScheduleRecurringTask(taskId, request.RecurringTaskSettings, time);
            }
            else if (request.Schedule != TaskTrigger.Trigerred)
            {
                // Passes true only for Immediate tasks, with the converted time either way.
                this.taskService.ScheduleTask(taskId, request.Schedule == TaskTrigger.Immediate, time);
            }
        }
    }
}
