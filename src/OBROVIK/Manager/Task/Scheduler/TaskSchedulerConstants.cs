/*
 * Holds values shared by the task scheduler jobs: the job-data key that RecurringJob reads the
 * task id from, job names, the cleanup start delay, and the map from recurring schedule types to
 * scheduler schedule types.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Scheduler.Environment.Models;

namespace OBROVIK.Manager.Task.Scheduler
{
    public class TaskSchedulerConstants
    {
        public const string TaskId = "taskId";
        public const string TaskServiceInstance = "taskService";
        public const string CleaupTasks = "cleanupTasks";
        public const string RecurringJob = "recurringJob";
        public const int CleanupTaskDelay = 2; //Starts in 2 min
        
        /// <summary>
        /// Only Daily, Weekly and Monthly are mapped. Using the indexer with any other
        /// RecurringTaskScheduleType throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<RecurringTaskScheduleType, ScheduleType> RecurringFrequencyMap = new Dictionary<RecurringTaskScheduleType, ScheduleType>()
        {
            { RecurringTaskScheduleType.Daily,ScheduleType.Daily },
            { RecurringTaskScheduleType.Weekly, ScheduleType.Weekly },
            { RecurringTaskScheduleType.Monthly, ScheduleType.Monthly }
        };
    }
}
