/*
 * Declares what callers use to schedule, unschedule, count, look up and manually run clustered
 * Quartz jobs, each call generic over the job type, plus starting, standing by and shutting down
 * the scheduler.
 */
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Scheduler.Environment.Abstract
{
    public interface IClusteredScheduler
    {
        // Scheduling and management methods
        string ScheduleJob<T>(JobArguments jobArguments, JobSchedule jobSchedule) where T : IClusteredJob, new();
        /// <summary>
        /// The new() constraint on T, repeated on every generic member, lets an implementation
        /// construct the job type itself.
        /// </summary>
        void UnscheduleJob<T>(string jobId) where T : IClusteredJob, new();
        void UnscheduleJobs<T>(IEnumerable<string> jobIds) where T : IClusteredJob, new();
        void Shutdown();
        void Start();
        void StandBy();
        Task<int> GetScheduledJobsCount<T>() where T : IClusteredJob, new();
        /// <summary>
        /// Unlike the other lookups, this one takes a ClusteredSchedulerType besides T, so the
        /// caller names the scheduler explicitly.
        /// </summary>
        Task<IEnumerable<IJobDetail>> GetClusteredJobs<T>(ClusteredSchedulerType schedulerType) where T : IClusteredJob, new();
        Task<IJobDetail> GetJob<T>(string jobName, string group) where T : IClusteredJob, new();
        Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob<T>(string jobName) where T : IClusteredJob, new();
        Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob<T>(string jobName, string group) where T : IClusteredJob, new();
        void RunJob<T>(string jobName) where T : IClusteredJob, new();
        void RunJob<T>(string jobName, string group) where T : IClusteredJob, new();
    }
}
