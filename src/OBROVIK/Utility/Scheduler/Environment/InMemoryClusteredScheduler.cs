/*
 * Implements IClusteredScheduler so that nothing happens: start, stand-by, shutdown, unschedule
 * and run calls return at once, ScheduleJob returns an empty string, and lookups give an empty job
 * list, a zero count or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;

namespace OBROVIK.Utility.Scheduler.Environment
{
    /// <summary>
    /// Stand-in implementation of IClusteredScheduler that schedules nothing and reports no jobs.
    /// </summary>
    public class InMemoryClusteredScheduler : IClusteredScheduler
    {
        public void Start() { }
        public void StandBy() { }
        public string ScheduleJob<T>(JobArguments jobArguments, JobSchedule jobSchedule) where T : IClusteredJob, new() => string.Empty;
        public void Shutdown() { }
        public void UnscheduleJob<T>(string jobId) where T : IClusteredJob, new() { }
        public void UnscheduleJobs<T>(IEnumerable<string> jobIds) where T : IClusteredJob, new() { }
        /// <summary>
        /// Builds a new empty list on every call, so callers can enumerate the result without a
        /// null check.
        /// </summary>
        public async Task<IEnumerable<IJobDetail>> GetClusteredJobs<T>(ClusteredSchedulerType schedulerType) where T : IClusteredJob, new()
        {
            return new List<IJobDetail>();
        }
        public Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob<T>(string jobName) where T : IClusteredJob, new() => null;
        public Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob<T>(string jobName, string group) where T : IClusteredJob, new() => null;
        public void RunJob<T>(string jobName) where T : IClusteredJob, new() { }
        public void RunJob<T>(string jobName, string group) where T : IClusteredJob, new() { }
        /// <summary>
        /// The task completes with a null job detail, so awaiting it yields null for any name and
        /// group.
        /// </summary>
        public async Task<IJobDetail> GetJob<T>(string jobName, string group) where T : IClusteredJob, new()
        {
            return null;
        }
        /// <summary>
        /// Reports zero for every T, which matches ScheduleJob never registering anything.
        /// </summary>
        public async Task<int> GetScheduledJobsCount<T>() where T : IClusteredJob, new()
        {
            return 0;
        }
    }
}
