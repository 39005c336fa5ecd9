/*
 * Quartz job that passes the task id from its job data to the task service's ExecuteTask and waits
 * for it. The service and logger are looked up in the container on each run, and any exception
 * from the task is logged rather than passed back to the scheduler.
 */
using System.Threading.Tasks;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Microsoft.Extensions.Logging;
using System;

namespace OBROVIK.Manager.Task.Scheduler
{
    /// <summary>
    /// Runs a single scheduled task, identified by the taskId in the job data.
    /// </summary>
    public class TaskJob : IClusteredJob
    {
        public ClusteredSchedulerType Scheduler { get { return ClusteredSchedulerType.TaskScheduler; } }

        public async System.Threading.Tasks.Task Execute(Quartz.IJobExecutionContext context)
        {
            var taskService = IoC.Instance().Get<ITaskService>();
            var _logger = IoC.Instance().Get<ILogger<ITaskService>>();
            // This conversion sits outside the try block, so a job-data value that cannot be
            // converted to an int is not caught or logged here.
            var taskId = Convert.ToInt32(context.JobDetail.JobDataMap.Get(TaskSchedulerConstants.TaskId));

            // Because errors are only logged, the scheduler sees every task failure as a finished
            // run.
            try
            {
                await taskService.ExecuteTask(taskId);
            }catch(Exception ex)
            {
                _logger.LogError("TaskJob:Execute(): Exception Message: " + ex.Message);
                _logger.LogError("TaskJob:Execute(): Exception Stack Trace: " + ex.StackTrace);
                _logger.LogError($"TaskJob:Execute(): Exception Inner Exception: {ex.InnerException}");
            }
            
        }
    }
}
