/*
 * A Quartz job that fires for a recurring task and starts one run of it. It loads the stored task
 * named in the job data and reads its JSON definition as a template. From that it creates a new
 * task set to run immediately, adds a timeline entry and target mappings, and schedules it. It
 * then asks the service to plan the recurring task's next occurrence. Failures inside the try
 * block are logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Service;
using Quartz;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.DataAccess.Data.Task.Models;

namespace OBROVIK.Manager.Task.Scheduler
{
    public class RecurringJob : IClusteredJob
    {
        public ClusteredSchedulerType Scheduler { get { return ClusteredSchedulerType.TaskScheduler; } }

        public async System.Threading.Tasks.Task Execute(Quartz.IJobExecutionContext context)
        {
            var taskService = IoC.Instance().Get<ITaskService>();
            var _logger = IoC.Instance().Get<ILogger<ITaskService>>();

            // A missing key yields null, which Convert.ToInt32 turns into 0. A value that is not
            // numeric throws here, outside the try block, so that exception reaches Quartz and is
            // not logged below.
            var taskId = Convert.ToInt32(context.JobDetail.JobDataMap.Get(TaskSchedulerConstants.TaskId));

            try
            {
                // The new task gets its own id, which is used for the timeline, the mappings and
                // the scheduling. The original taskId is used only for HandleTasksTimeLine.
                // Mappings are created before ScheduleTask(id, true), so the run starts with its
                // targets in place. Steps finished before an exception are not undone here.
                var task = taskService.GetTaskByTaskId(taskId);

                //Construct schedule task request 
                var scheduleTaskRequest = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);

                // schedule device, scheduling mode is immediate
                scheduleTaskRequest.Schedule = TaskTrigger.Immediate;

                //Update current time before scheduling
                scheduleTaskRequest.ScheduleTime = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow);

                //Create Task
                var id = taskService.CreateTask(new DataAccess.Data.Task.Models.CreateTask(scheduleTaskRequest));

                //Create TaskTimeLine
                taskService.CreateTaskTimeLine(id, new List<DateTime> { DateTimeUtil.MilliSecToDateTime(scheduleTaskRequest.ScheduleTime) });

                // When any target is a view group, only the first view group target is mapped.
                if (scheduleTaskRequest.Targets.Any(b => b.TargetType == OBROVIK.Utility.DomainModel.TaskManager.Enum.TargetType.View))
                {
                    var firstTarget = scheduleTaskRequest.Targets.FirstOrDefault(b => b.TargetType == OBROVIK.Utility.DomainModel.TaskManager.Enum.TargetType.View);
                    // firstTarget is never null here because Any matched. The target text must
                    // parse as an int, or int.Parse throws and the error is logged below. Device
                    // targets are ignored whenever a View target exists.
                    int viewGroupId = int.Parse(firstTarget.Target.ToString()); // Since in schedule task there should only be one target group
                    // mapping table
                    taskService.CreateTaskViewMapping(id, viewGroupId);
                }

                else
                {
                    // The Target values are passed as a lazy sequence. If no target is of type
                    // Device, the sequence is empty.
                    var deviceIds = scheduleTaskRequest.Targets.Where(b => b.TargetType == OBROVIK.Utility.DomainModel.TaskManager.Enum.TargetType.Device).Select(b => b.Target);
                    //mapping table
                    taskService.CreateTaskDeviceMapping(id, deviceIds);
                }

                // immediate schedule 
                taskService.ScheduleTask(id, true);

                //Create task schedule for next time 
                taskService.HandleTasksTimeLine(taskId);

            }catch(Exception ex)
            {
                _logger.LogError("TaskJob:Execute(): Exception Message: " + ex.Message);
                _logger.LogError("TaskJob:Execute(): Exception Stack Trace: " + ex.StackTrace);
                _logger.LogError($"TaskJob:Execute(): Exception Inner Exception: {ex.InnerException}");
            }

        }
    }
}
