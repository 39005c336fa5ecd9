/*
 * A Quartz job for the task scheduler cluster that runs the task service's cleanup. The service
 * and logger are resolved from the IoC container on every run. Any exception from CleanupTasks is
 * logged with its message, stack trace and inner exception, and then swallowed. The returned task
 * therefore completes normally, and the scheduler does not see the run as failed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Manager.Task.Scheduler;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.DataAccess.Data;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.DataAccess.Data.Task.Models;

namespace OBROVIK.Manager.Task.Scheduler
{
    public class CleanupJob : IClusteredJob 
    {
        /// <summary>
        /// Tells the clustered scheduler setup which scheduler runs this job.
        /// </summary>
        public ClusteredSchedulerType Scheduler { get { return ClusteredSchedulerType.TaskScheduler;} }

        public async System.Threading.Tasks.Task Execute(Quartz.IJobExecutionContext context)
        {
            var taskService = IoC.Instance().Get<ITaskService>();
            var _logger = IoC.Instance().Get<ILogger<ITaskService>>();
            _logger.LogDebug("CleanupJob(): Executing cleanup job");

            try
            {
                await taskService.CleanupTasks();
            }
            catch (System.Exception ex)
            {
                _logger.LogError("CleanupJob:Execute(): Exception Message: " + ex.Message);
                _logger.LogError("CleanupJob:Execute(): Exception Stack Trace: " + ex.StackTrace);
                _logger.LogError($"CleanupJob:Execute(): Exception Inner Exception: {ex.InnerException}");
            }
        }
    }
}
