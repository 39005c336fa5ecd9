/*
 * Wraps one Quartz scheduler built for one scheduler type and exposes calls to schedule, fire,
 * pause, resume, query and remove jobs. The type's name is both the scheduler's instance name and
 * the group of every job and trigger it creates. String job names are therefore mapped to keys in
 * that group, while overloads taking a key act on any group. The constructor builds the scheduler
 * before returning. Start and Standby run in the background without waiting, and Shutdown waits up
 * to two minutes for running jobs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Quartz.Abstract;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;

namespace OBROVIK.Utility.Scheduler.Quartz
{
    internal class SchedulerManager : ISchedulerManager
    {
        /// <summary>
        /// Milliseconds Shutdown waits for running jobs: 120000 ms is two minutes.
        /// </summary>
        private const int ShutDownTimeout = 120000;

        private readonly string connectionString;

        private readonly NameValueCollection quartzSettings;

        /// <summary>
        /// Set by CreateScheduler and used by every other member, so calling CreateScheduler again
        /// replaces the scheduler they all act on.
        /// </summary>
        private IScheduler Scheduler { get; set; }

        public string SchedulerName { get; set; }

        public SchedulerManager(ClusteredSchedulerType type, string connectionString, NameValueCollection quartzSettings)
        {
            this.connectionString = connectionString;
            this.quartzSettings = quartzSettings;

            // Blocks until the scheduler is built, so it exists before any other member runs; a
            // build failure surfaces from Wait as an AggregateException.
            Task.Run(() => CreateScheduler(type)).Wait();
        }

        public async Task<IScheduler> CreateScheduler(ClusteredSchedulerType type)
        {
            // The group name is set before building and stays set even if building fails.
            SchedulerName = type.ToString();
            Scheduler = await this.GetScheduler(type);
            return Scheduler;
        }

        public void Start()
        {
            try
            {
                // StartNew with an async lambda returns once the lambda reaches its first await,
                // and the task is discarded. Start therefore returns before the scheduler has
                // started, and the catch covers only queuing the work, not errors from
                // Scheduler.Start.
                var _ = Task.Factory.StartNew(async () =>
                {
                    await StartScheduler();
                });
            }
            catch (Exception ex)
            {
            }
        }

        public void Standby()
        {
            try
            {
                // Same pattern as Start: the standby request runs in the background and this
                // method does not wait for it.
                var _ = Task.Factory.StartNew(async () =>
                {
                    await StandByScheduler();
                });
            }
            catch (Exception ex)
            {
            }
        }

        public void Shutdown()
        {
            try
            {
                // The event lets this thread wait with a timeout for the shutdown that runs on a
                // separate thread.
                var mre = new ManualResetEvent(false);

                var th = new Thread(() =>
                {
                    // Passing true makes Quartz wait for running jobs to complete before shutting
                    // down.
                    Scheduler.Shutdown(true).GetAwaiter().GetResult();
                    mre.Set();
                });
                th.Start();

                // If jobs have not finished within two minutes, a shutdown without waiting for
                // jobs is requested. The first thread is left running.
                var result = mre.WaitOne(ShutDownTimeout);
                if (!result)
                {
                    Scheduler.Shutdown();
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void PauseJob(string jobName)
        {
            // Like the other void methods here that do not call GetResult, this drops the Quartz
            // task, so it returns without waiting and its errors are not raised to the caller.
            Scheduler.PauseJob(new JobKey(jobName, SchedulerName));
        }

        public void Clear()
        {
            // Quartz Clear removes all jobs, triggers and calendars from the store, not only this
            // scheduler's group.
            Scheduler.Clear();
        }

        public void ResumeJob(string jobName)
        {
            Scheduler.ResumeJob(new JobKey(jobName, SchedulerName));
        }

        public void ResumeJob(JobKey jobKey)
        {
            // Uses the key as given, so it can resume a job in any group.
            Scheduler.ResumeJob(jobKey);
        }

        public void PauseJobGroup(string jobGroup)
        {
            // The group is taken as given; jobs created here are in the group named SchedulerName.
            Scheduler.PauseJobs(GroupMatcher<JobKey>.GroupEquals(jobGroup));
        }

        public void ResumeJobGroup(string jobGroup)
        {
            Scheduler.ResumeJobs(GroupMatcher<JobKey>.GroupEquals(jobGroup));
        }

        public void DeleteJob(string jobName)
        {
            // Blocks until Quartz has deleted the job and its triggers.
            Scheduler.DeleteJob(new JobKey(jobName, SchedulerName)).GetAwaiter().GetResult();
        }

        public void DeleteJobs(IEnumerable<string> jobNames)
        {
            // Each name is mapped into this scheduler's group, and the keys are listed before a
            // single batch delete.
            var jobKeys = jobNames.Select(MapToJobKey);

            Scheduler.DeleteJobs(jobKeys.ToList()).GetAwaiter().GetResult();
        }

        public async Task<bool> CheckExist(JobKey jobKey)
        {
            return await Scheduler.CheckExists(jobKey);
        }

        public async Task<bool> CheckExist(TriggerKey triggerKey)
        {
            return await Scheduler.CheckExists(triggerKey);
        }

        public Task<bool> UnscheduleJob(TriggerKey triggerKey)
        {
            return Scheduler.UnscheduleJob(triggerKey);
        }

        /// <summary>
        /// Removes every trigger of the job; a durable job itself stays stored.
        /// </summary>
        public async Task<bool> UnscheduleJob(JobKey jobKey)
        {
            var triggers = await Scheduler.GetTriggersOfJob(jobKey);

            // Every trigger key of the job goes into one batch unschedule call.
            return await Scheduler.UnscheduleJobs(triggers.Select(trigger => trigger.Key).ToList());
        }

        public void UnscheduleJobTrigger(TriggerKey triggerKey)
        {
            // Unlike the overload that returns a task, this drops the task and its result.
            Scheduler.UnscheduleJob(triggerKey);
        }

        /// <summary>
        /// Interrupts the running job of this name in this scheduler's group.
        /// </summary>
        public void Interrupt(string jobName)
        {
            Scheduler.Interrupt(new JobKey(jobName, SchedulerName));
        }

        public Task<TriggerState> GetTriggerState(TriggerKey triggerKey)
        {
            return Scheduler.GetTriggerState(triggerKey);
        }

        public Task<IReadOnlyCollection<IJobExecutionContext>> GetCurrentlyExecutingJobs()
        {
            return Scheduler.GetCurrentlyExecutingJobs();
        }

        public async Task<int> GetClusteredJobsCount<T>() where T : IJob
        {
            // Counts all job keys in the group named after this scheduler's type; for example,
            // three stored jobs give 3.
            var jobKeys = await Scheduler.GetJobKeys(GroupMatcher<JobKey>.GroupEquals(SchedulerName));

            return jobKeys.Count;
        }

        public Task<IJobDetail> GetScheduledJob(JobKey jobKey)
        {
            return Scheduler.GetJobDetail(jobKey);
        }

        public Task<ITrigger> GetJobTrigger(TriggerKey triggerKey)
        {
            return Scheduler.GetTrigger(triggerKey);
        }

        public Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob(JobKey jobKey)
        {
            return Scheduler.GetTriggersOfJob(jobKey);
        }

        public Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob(string jobName)
        {
            // Maps the name into this scheduler's group.
            var jobKey = new JobKey(jobName, SchedulerName);

            return GetTriggersForJob(jobKey);
        }

        /// <summary>
        /// Stores a durable job and a cron trigger with the same name and group, and blocks until
        /// Quartz has stored both. Scheduling a job key that already exists fails in Quartz.
        /// </summary>
        public void ScheduleJob<T>(string jobName, IDictionary dataMap, ICronScheduleModel cronScheduleModel) where T : IJob
        {
            if (string.IsNullOrEmpty(jobName) || cronScheduleModel == null)
            {
                throw new ArgumentNullException("jobName parameter or cronScheduleModel is null");
            }

            var dataJobMap = new JobDataMap(dataMap);

            // Durable storage keeps the job after its triggers are removed, which
            // UnscheduleJob(JobKey) relies on to leave the job in place.
            var job = JobBuilder.Create<T>()
                .UsingJobData(dataJobMap)
                .WithIdentity(jobName, SchedulerName)
                .StoreDurably()
                .Build();

            // The model supplies the whole cron expression; a malformed one makes CronSchedule
            // throw here, before anything is stored.
            var trigSchedule = CronScheduleBuilder.CronSchedule(cronScheduleModel.ToCronString());

            if (!string.IsNullOrEmpty(cronScheduleModel.ZoneId))
            {
                // When the zone id cannot be found, the error is swallowed and the trigger keeps
                // Quartz's default time zone.
                try
                {
                    TimeZoneInfo timezone = TimeZoneInfo.FindSystemTimeZoneById(cronScheduleModel.ZoneId);

                    trigSchedule = trigSchedule.InTimeZone(timezone);
                }
                catch
                {
                }
            }

            // The trigger key has the same name and group as the job key, so GetTriggersForJob and
            // trigger-key calls can be reached from the same job name.
            var trigger = TriggerBuilder.Create()
              .WithIdentity(jobName, SchedulerName)
              .WithSchedule(trigSchedule)
              .Build();

            Scheduler.ScheduleJob(job, trigger).GetAwaiter().GetResult();
        }

        public void ScheduleJob<T>(string jobName, IDictionary dataMap) where T : IJob
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentNullException("jobName parameter is null");
            }

            var dataJobMap = new JobDataMap(dataMap);

            var job = JobBuilder.Create<T>()
                .UsingJobData(dataJobMap)
                .WithIdentity(jobName, SchedulerName)
                .StoreDurably()
                .Build();

            // With no schedule set, the trigger fires once as soon as the scheduler runs it.
            var trigger = TriggerBuilder.Create()
              .WithIdentity(jobName, SchedulerName)
              .Build();

            Scheduler.ScheduleJob(job, trigger).GetAwaiter().GetResult();
        }

        public void ScheduleJob<T>(string jobName, IDictionary dataMap, DateTime startAtDateTime) where T : IJob
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentNullException("jobName parameter is null");
            }

            var dataJobMap = new JobDataMap(dataMap);

            var job = JobBuilder.Create<T>()
                .UsingJobData(dataJobMap)
                .WithIdentity(jobName, SchedulerName)
                .StoreDurably()
                .Build();

            // Fires once at startAtDateTime. DateTime converts to DateTimeOffset, so a value of
            // unspecified kind is read as local time.
            var trigger = TriggerBuilder.Create()
              .WithIdentity(jobName, SchedulerName)
              .StartAt(startAtDateTime)
              .Build();

            Scheduler.ScheduleJob(job, trigger).GetAwaiter().GetResult();
        }

        public void ScheduleJob<T>(string jobName, IDictionary dataMap, DateTime startAtDateTime, int intervalInSeconds) where T : IJob
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentNullException("jobName parameter is null");
            }

            var dataJobMap = new JobDataMap(dataMap);

            var job = JobBuilder.Create<T>()
                .UsingJobData(dataJobMap)
                .WithIdentity(jobName, SchedulerName)
                .StoreDurably()
                .Build();

            // Fires first at startAtDateTime, then every intervalInSeconds seconds with no end.
            // For example, a 10:00 start with 60 gives 10:00, 10:01, 10:02 and so on.
            var trigger = TriggerBuilder.Create()
              .WithIdentity(jobName, SchedulerName)
              .StartAt(startAtDateTime)
              .WithSimpleSchedule(e => e
                  .WithIntervalInSeconds(intervalInSeconds)
                  .RepeatForever())
              .Build();

            Scheduler.ScheduleJob(job, trigger).GetAwaiter().GetResult();
        }

        public void ScheduleJob<T>(string jobName, IDictionary dataMap, int intervalInSeconds) where T : IJob
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentNullException("jobName parameter is null");
            }

            var dataJobMap = new JobDataMap(dataMap);

            var job = JobBuilder.Create<T>()
                .UsingJobData(dataJobMap)
                .WithIdentity(jobName, SchedulerName)
                .StoreDurably()
                .Build();

            // Same repeating schedule as the overload above, but starting as soon as the scheduler
            // runs it.
            var trigger = TriggerBuilder.Create()
              .WithIdentity(jobName, SchedulerName)
              .WithSimpleSchedule(e => e
                  .WithIntervalInSeconds(intervalInSeconds)
                  .RepeatForever())
              .Build();

            Scheduler.ScheduleJob(job, trigger).GetAwaiter().GetResult();
        }

        private async Task<IScheduler> GetScheduler(ClusteredSchedulerType type)
        {
            // The settings are rebuilt on each call, giving the scheduler its type name and a new
            // instance id.
            var factory = new StdSchedulerFactory(QuartzSettingsProvider.GetQuartzSettings(type, connectionString, quartzSettings));

            return await factory.GetScheduler();
        }

        public Task<IScheduler> GetScheduler(string schedulerName)
        {
            if (string.IsNullOrEmpty(schedulerName))
            {
                throw new ArgumentNullException("schedulerName parameter is null");
            }

            // Looks up a scheduler by name in Quartz's shared repository rather than returning
            // this manager's Scheduler field.
            return DirectSchedulerFactory.Instance.GetScheduler(schedulerName);
        }

        public void TriggerJob(string jobName)
        {
            TriggerJob(new JobKey(jobName, SchedulerName));
        }

        public void TriggerJob(JobKey jobKey)
        {
            // The task is dropped, so the job is queued to fire now without waiting. Because jobs
            // are stored durably, a job with no trigger can still be fired this way.
            Scheduler.TriggerJob(jobKey);
        }

        public void TriggerJobs(IEnumerable<string> jobNames)
        {
            // Names are fired one at a time in the order of the sequence.
            foreach (var jobName in jobNames)
            {
                TriggerJob(jobName);
            }
        }

        /// <summary>
        /// Fires the job of this name in this scheduler's group once now.
        /// </summary>
        public void RunJob(string jobName)
        {
            TriggerJob(jobName);
        }

        private Task StartScheduler()
        {
            return Scheduler.Start();
        }

        private Task StandByScheduler()
        {
            return Scheduler.Standby();
        }

        private JobKey MapToJobKey(string jobName)
        {
            return new JobKey(jobName, SchedulerName);
        }
    }
}
