/*
 * Contract for placing one-off and recurring task jobs and a cleanup job; both scheduling calls
 * return a string, the type that cancellation accepts as job ids.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Task.Scheduler.Abstract
{
    public interface ITaskScheduler
    {
        /// <summary>
        /// Schedule task to run at particular time
        /// </summary>
        string ScheduleTaskJob(TaskScheduleJob taskJob);
        void CancelScheduledTaskJobs(string[] jobIds);
        void CreateCleanupJob();
        string ScheduleRecurringTaskJob(RecurringTaskSettings recurringJob, DateTime jobStartTime, int templateTaskId);
    }
}
