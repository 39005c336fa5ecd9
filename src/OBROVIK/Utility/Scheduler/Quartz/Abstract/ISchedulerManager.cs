/*
 * Declares the operations on one Quartz scheduler. Callers control its lifecycle (Start, Standby,
 * Shutdown, Clear), trigger, unschedule or delete jobs, pause and resume job groups, and read
 * trigger state, triggers and currently executing jobs. Scheduling registers any IJob type under a
 * name with a data dictionary and one of several timings. Unlike IClusteredScheduler, the generic
 * members require only IJob.
 */
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Scheduler.Quartz.Abstract
{
    interface ISchedulerManager
    {
        void Start();
        void Standby();
        void Shutdown();
        void Clear();
        /// <summary>
        /// String overloads name a job by text, while JobKey and TriggerKey overloads carry
        /// Quartz's name-and-group keys.
        /// </summary>
        void TriggerJob(string jobKey);
        void TriggerJob(JobKey jobKey);
        void TriggerJobs(IEnumerable<string> jobNames);
        Task<bool> UnscheduleJob(JobKey jobKey);
        Task<bool> UnscheduleJob(TriggerKey triggerKey);
        void UnscheduleJobTrigger(TriggerKey triggerKey);
        void DeleteJob(string jobKey);
        void DeleteJobs(IEnumerable<string> jobNames);
        void PauseJobGroup(string jobGroup);
        void ResumeJobGroup(string jobGroup);
        Task<TriggerState> GetTriggerState(TriggerKey triggerKey);
        Task<IReadOnlyCollection<IJobExecutionContext>> GetCurrentlyExecutingJobs();
        Task<IJobDetail> GetScheduledJob(JobKey jobKey);
        Task<ITrigger> GetJobTrigger(TriggerKey triggerKey);
        Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob(JobKey jobKey);
        Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob(string jobName);

        // Scheduling methods
        void ScheduleJob<T>(string jobName, IDictionary data, ICronScheduleModel cronModel) where T : IJob;
        void ScheduleJob<T>(string jobName, IDictionary data) where T : IJob;
        void ScheduleJob<T>(string jobName, IDictionary data, DateTime dateTime) where T : IJob;
        void ScheduleJob<T>(string jobName, IDictionary data, DateTime dateTime, int totalRuns) where T : IJob;
        void ScheduleJob<T>(string jobName, IDictionary data, int interval) where T : IJob;
        /// <summary>
        /// Looks up a Quartz scheduler by its instance id.
        /// </summary>
        Task<IScheduler> GetScheduler(string schedulerInstanceId);
        Task<int> GetClusteredJobsCount<T>() where T : IJob;
        void RunJob(string groupName);
        void ResumeJob(JobKey jobKey);
    }
}
