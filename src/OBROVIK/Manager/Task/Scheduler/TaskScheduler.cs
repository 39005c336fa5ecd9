/*
 * Turns task-manager scheduling requests into a JobSchedule and JobArguments for the injected
 * IClusteredScheduler and picks the job class that will run: TaskJob for one-off tasks,
 * RecurringJob for templates and CleanupJob for cleanup. One-off and recurring jobs carry an int
 * under TaskSchedulerConstants.TaskId, which those jobs read back with Convert.ToInt32. Scheduling
 * methods return the scheduler's job id string, and CancelScheduledTaskJobs unschedules TaskJob
 * jobs by such ids. CreateCleanupJob also reads and writes the system-level Quartz job records
 * through ICommonDataAccess.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Manager.Task.Scheduler
{
    /// <summary>
    /// Wraps the clustered scheduler, passing the task id as the only job argument.
    /// </summary>
    public class TaskScheduler : ITaskScheduler
    {
        /// <summary>
        /// Set only in the constructor, which rejects null, so it is never null afterwards.
        /// </summary>
        private IClusteredScheduler _taskScheduler;

        public TaskScheduler(IClusteredScheduler clusteredScheduler)
        {
            if (clusteredScheduler == null)
            {
                throw new System.ArgumentNullException(nameof(clusteredScheduler));
            }

            _taskScheduler = clusteredScheduler;
        }

        /// <summary>
        /// Immediate picks OneTimeImmediate. Otherwise the job is OneTime at TaskScheduledTime. For
        /// example, Immediate false and a time of 10:00 give a single run at 10:00.
        /// </summary>
        public string ScheduleTaskJob(TaskScheduleJob taskJob)
        {
            var schedule = new JobSchedule
            {
                Type = taskJob.Immediate ? ScheduleType.OneTimeImmediate : ScheduleType.OneTime,
                JobStartTime = taskJob.TaskScheduledTime
            };

            var arguments = new JobArguments
            {
                Arguments = new Dictionary<string, object> { { TaskSchedulerConstants.TaskId, taskJob.TaskId } },
            };

            return _taskScheduler.ScheduleJob<TaskJob>(arguments, schedule);
        }


        /// <summary>
        /// Creates at most one cleanup job; the job is recorded in the database so that restarts
        /// and cluster nodes find it and do not add another.
        /// </summary>
        public void CreateCleanupJob()
        {
            var _logger = IoC.Instance().Get<ILogger<ITaskScheduler>>();
            var dataAccess = IoC.Instance().Get<ICommonDataAccess>();
            // The count and the later insert are separate steps, so two callers running together
            // can both see zero.
            var CleanupJobCount = dataAccess.GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.TaskTableCleanup);

            _logger.LogDebug($"CreateCleanupJob(): Found {CleanupJobCount} existing cleanup jobs");

            if (CleanupJobCount > 0)
            {
                _logger.LogDebug("CreateCleanupJob(): Found existing cleanup job, ignoring cleanup job creation.");
                return;
            }

            var schedule = new JobSchedule
            {
                Type = ScheduleType.CustomRepeating,
                JobStartTime = System.DateTime.UtcNow.AddMinutes(TaskSchedulerConstants.CleanupTaskDelay),
                RepetitionInterval = new System.TimeSpan(5, 0, 0, 0)
            };

            var arguments = new JobArguments
            {
                Arguments = new Dictionary<string, object> { { TaskSchedulerConstants.CleaupTasks, new object() } },

            };

            var jobId = _taskScheduler.ScheduleJob<CleanupJob>(arguments, schedule);
            _logger.LogDebug($"CreateCleanupJob(): Created {schedule.Type.ToString()} cleanup job to start in {schedule.JobStartTime} with jobId {jobId}");

            var systemLevelQuartzJob = new SystemLevelQuartzJob
            {
                QuartzJobType = SystemLevelQuartzJobType.TaskTableCleanup,
                QuartzJobID = jobId,
                Timestamp = System.DateTime.UtcNow.AddMinutes(TaskSchedulerConstants.CleanupTaskDelay)
            };

            // Once this record is stored, later calls count it and return before scheduling.
            dataAccess.AddSystemLevelQuartzJob(systemLevelQuartzJob);
        }

        public void CancelScheduledTaskJobs(string[] jobIds)
        {
            // Only jobs of type TaskJob are targeted, so recurring or cleanup job ids are not
            // handled by this call.
            _taskScheduler.UnscheduleJobs<TaskJob>(jobIds);
        }


        /// <summary>
        /// Returns the id of the scheduled job; the job runs RecurringJob against templateTaskId.
        /// </summary>
        public string ScheduleRecurringTaskJob(RecurringTaskSettings recurringJob, System.DateTime jobStartTime, int templateTaskId)
        {
            var schedule = new JobSchedule
            {

                Type = TaskSchedulerConstants.RecurringFrequencyMap[recurringJob.Frequency],
                DayOfMonth = recurringJob.Frequency == OBROVIK.Utility.DomainModel.TaskManager.Enum.RecurringTaskScheduleType.Monthly ? recurringJob.DaysOfMonth.FirstOrDefault() : 0,
                DayOfWeeks = recurringJob.Frequency == OBROVIK.Utility.DomainModel.TaskManager.Enum.RecurringTaskScheduleType.Weekly ? recurringJob.DaysOfWeek : null,
                JobStartTime = jobStartTime
            };

            var arguments = new JobArguments
            {
                Arguments = new Dictionary<string, object> { { TaskSchedulerConstants.TaskId, templateTaskId } },
            };

            return _taskScheduler.ScheduleJob<RecurringJob>(arguments, schedule);
        }
    }
}
