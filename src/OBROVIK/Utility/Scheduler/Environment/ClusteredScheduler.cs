/*
 * Exposes Quartz scheduling behind a single object. Each generic method creates the job type T
 * only to read its Scheduler property, asks the shared factory for the matching ISchedulerManager,
 * and forwards the call. ScheduleJob turns a JobSchedule into one of four simple trigger forms or,
 * for every other type, a cron model built by a CronScheduleFactory. The factory is created once
 * in a constructor and kept for the object's life, and Start, StandBy and Shutdown act on it
 * directly. The two internal virtual factory methods let a subclass supply substitutes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Scheduler.Quartz;
using OBROVIK.Utility.Scheduler.Quartz.Helpers;
using System;
using System.Collections.Specialized;
using OBROVIK.Utility.Scheduler.Quartz.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Quartz.Impl.Matchers;

namespace OBROVIK.Utility.Scheduler.Environment
{
    public class ClusteredScheduler : IClusteredScheduler
    {
        /// <summary>
        /// Set once by a constructor. Every later call reaches Quartz through it, and a constructor
        /// throws rather than leave it null.
        /// </summary>
        internal readonly ISchedulerManagerFactory _schedulerFactory;

        public ClusteredScheduler(string connectionString, NameValueCollection quartzConfiguration)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            if (quartzConfiguration == null)
            {
                throw new ArgumentNullException(nameof(quartzConfiguration));
            }

            // Without an explicit list, every value of ClusteredSchedulerType is passed on. The
            // cast holds because Enum.GetValues returns a ClusteredSchedulerType[] here.
            IEnumerable<ClusteredSchedulerType> defaultClusteredSchedulerTypeList =
                (IEnumerable<ClusteredSchedulerType>)Enum.GetValues(typeof(ClusteredSchedulerType));

            this._schedulerFactory = this.GetSchedulerFactory(
                connectionString
                , quartzConfiguration
                , defaultClusteredSchedulerTypeList);

            // GetSchedulerFactory is virtual, so an override may return null. That case is
            // reported as invalid arguments at construction instead of failing on first use.
            if(this._schedulerFactory == null)
            {
                throw new ArgumentException($"{nameof(connectionString)} or {nameof(quartzConfiguration)} is not valid");
            }
        }

        /// <summary>
        /// Unlike the other constructor, only the listed scheduler types reach the factory, and an
        /// empty list is passed through as is.
        /// </summary>
        public ClusteredScheduler(string connectionString, NameValueCollection quartzConfiguration
            , IEnumerable<ClusteredSchedulerType> schedulersToStart)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            if (quartzConfiguration == null)
            {
                throw new ArgumentNullException(nameof(quartzConfiguration));
            }

            if (schedulersToStart == null)
            {
                throw new ArgumentNullException(nameof(schedulersToStart));
            }

            this._schedulerFactory = this.GetSchedulerFactory(
               connectionString
               , quartzConfiguration
               , schedulersToStart);

            if (this._schedulerFactory == null)
            {
                throw new ArgumentException($"{nameof(connectionString)} or {nameof(quartzConfiguration)} is not valid");
            }
        }

        /// <summary>
        /// Returns the generated id, which UnscheduleJob and GetJobInfo need later. The schedule
        /// type picks the overload: OneTime passes JobStartTime, the Immediate variants omit it,
        /// the repeating types pass the interval in whole seconds, and any other type goes through
        /// GenerateCronJobParameters.
        /// </summary>
        public string ScheduleJob<T>(JobArguments jobArguments, JobSchedule jobSchedule)
            where T : IClusteredJob, new()
        {
            if (jobArguments == null)
            {
                throw new ArgumentNullException(nameof(jobArguments));
            }

            if (jobSchedule == null)
            {
                throw new ArgumentNullException(nameof(jobSchedule));
            }

            // T is built only to read its Scheduler, so its parameterless constructor runs on
            // every call.
            T job = Activator.CreateInstance<T>();
            ISchedulerManager schedulerManager = this._schedulerFactory.CreateSchedulerManager(job.Scheduler);

            string jobId = QuartzJobIdGenerator.Generate(10);

            switch(jobSchedule.Type)
            {
                case ScheduleType.OneTime:
                    schedulerManager.ScheduleJob<T>(jobId, jobArguments.Arguments, jobSchedule.JobStartTime);
                    break;

                case ScheduleType.OneTimeImmediate:
                    schedulerManager.ScheduleJob<T>(jobId, jobArguments.Arguments);
                    break;

                case ScheduleType.CustomRepeating:
                    // The cast to int drops fractions, so an interval of 90.7 seconds gives a
                    // repeat every 90 seconds.
                    schedulerManager.ScheduleJob<T>(
                        jobId, jobArguments.Arguments
                        , jobSchedule.JobStartTime, (int)jobSchedule.RepetitionInterval.TotalSeconds);
                    break;

                case ScheduleType.CustomRepeatingImmediate:
                    schedulerManager.ScheduleJob<T>(
                      jobId, jobArguments.Arguments, (int)jobSchedule.RepetitionInterval.TotalSeconds);
                    break;

                default:
                    ICronScheduleModel cronScheduleModel = this.GenerateCronJobParameters(jobSchedule);
                    schedulerManager.ScheduleJob<T>(
                        jobId, jobArguments.Arguments
                        , cronScheduleModel);
                    break;
            }

            return jobId;
        }

        /// <summary>
        /// Deletes by id alone, in the scheduler chosen by T's Scheduler. T must map to the same
        /// scheduler the job was scheduled under.
        /// </summary>
        public void UnscheduleJob<T>(string jobId) where T : IClusteredJob, new()
        {
            if (String.IsNullOrWhiteSpace(jobId))
            {
                throw new ArgumentNullException(nameof(jobId));
            }

            T job = Activator.CreateInstance<T>();
            this._schedulerFactory.CreateSchedulerManager(job.Scheduler).DeleteJob(jobId);
        }

        /// <summary>
        /// An empty sequence is passed on unchanged; only null is rejected.
        /// </summary>
        public void UnscheduleJobs<T>(IEnumerable<string> jobIds) where T : IClusteredJob, new()
        {
            if (jobIds == null)
            {
                throw new ArgumentNullException(nameof(jobIds));
            }

            T job = Activator.CreateInstance<T>();
            this._schedulerFactory.CreateSchedulerManager(job.Scheduler).DeleteJobs(jobIds);
        }

        [Obsolete("This method should be re-implemnted and re-designed")]
        public IEnumerable<DateTime?> GetJobInfo<T>(string jobId) where T : IClusteredJob, new()
        {
            if (string.IsNullOrWhiteSpace(jobId))
            {
                throw new ArgumentNullException(nameof(jobId));
            }

            T job = Activator.CreateInstance<T>();

            ITrigger trigger = this._schedulerFactory.CreateSchedulerManager(job.Scheduler)
                .GetTriggersForJob(jobId).Result.FirstOrDefault();

            if (trigger == null)
            {
                return new DateTime?[] { };
            }

            Nullable<DateTimeOffset> nextJobRunTime = trigger.GetNextFireTimeUtc();
            Nullable<DateTimeOffset> previousJobRunTime = trigger.GetPreviousFireTimeUtc();

            return new DateTime?[] {

                nextJobRunTime == null ? (DateTime? )null : nextJobRunTime.Value.DateTime.ToLocalTime()
                , previousJobRunTime == null ? (DateTime?)null : previousJobRunTime.Value.DateTime.ToLocalTime()
            };
        }

        public void Shutdown()
        {
            this._schedulerFactory.Stop();
        }

        /// <summary>
        /// Maps the cron-based types onto a cron model, and the first string names the schedule
        /// kind for the factory. Types other than Monthly, Weekly and DaysOfWeek fall to Daily,
        /// which uses only the hour and minute of JobStartTime.
        /// </summary>
        private ICronScheduleModel GenerateCronJobParameters(JobSchedule jobSchedule)
        {
            ICronScheduleFactory cronScheduleInfoFactory = this.GetJobParameterFactory();
            IEnumerable<string> monthsOfTheYear;
            switch (jobSchedule.Type)
            {

                case ScheduleType.Monthly:
                    // A null Months passes null to the factory. Otherwise Months becomes a list of
                    // three-letter month names.
                    monthsOfTheYear = jobSchedule.Months == null ? null : this.ConvertMonth(jobSchedule.Months.Value);
                    return cronScheduleInfoFactory.GetCronSchedule(
                        "Monthly"
                        , jobSchedule.JobStartTime.Hour
                        , jobSchedule.JobStartTime.Minute
                        , jobSchedule.DayOfMonth
                        , monthsOfTheYear
                        , null);

                case ScheduleType.Weekly:
                    // Weekly uses only the first listed day. DayOfWeeks must be non-null and
                    // non-empty, or First throws.
                    return cronScheduleInfoFactory.GetCronSchedule(
                        "Weekly"
                        , jobSchedule.JobStartTime.Hour
                        , jobSchedule.JobStartTime.Minute
                        , jobSchedule.DayOfWeeks.First()
                        , null);

                case ScheduleType.DaysOfWeek:
                    return cronScheduleInfoFactory.GetCronSchedule(
                        "DaysOfWeek"
                        , jobSchedule.JobStartTime.Hour
                        , jobSchedule.JobStartTime.Minute
                        , jobSchedule.DayOfWeeks
                        , null);

                default:
                    return cronScheduleInfoFactory.GetCronSchedule(
                        "Daily"
                        , jobSchedule.JobStartTime.Hour
                        , jobSchedule.JobStartTime.Minute
                        , null);
            }
        }

        /// <summary>
        /// Splits the enum's text on the ", " that .NET places between combined flag names and
        /// keeps each name's first three letters, so a text of "January, March" gives Jan and Mar.
        /// </summary>
        private IEnumerable<string> ConvertMonth(Month month)
        {
            return month.ToString()
                .Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries)
                .Select(m => m.Trim().Substring(0, 3));
        }

        /// <summary>
        /// The constructors call this before any derived constructor body runs, so an override
        /// cannot rely on fields that derived constructor sets.
        /// </summary>
        internal virtual ISchedulerManagerFactory GetSchedulerFactory(string connectionString
            , NameValueCollection quartzConfiguration, IEnumerable<ClusteredSchedulerType> schedulesToStart)
        {
            return new SchedulerManagerFactory(
               connectionString
               , quartzConfiguration
               , schedulesToStart);
        }

        /// <summary>
        /// Called again for each cron schedule, so every such ScheduleJob builds a fresh
        /// CronScheduleFactory.
        /// </summary>
        internal virtual ICronScheduleFactory GetJobParameterFactory()
        {
            return new CronScheduleFactory(new TypeResolver());
        }

        public void Start()
        {
            this._schedulerFactory.Start();
        }

        public void StandBy()
        {
            this._schedulerFactory.Standby();
        }

        /// <summary>
        /// Runs by name through the manager's RunJob, whereas the overload below triggers a JobKey
        /// built from name and group.
        /// </summary>
        public void RunJob<T>(string jobName) where T : IClusteredJob, new()
        {
            T job = Activator.CreateInstance<T>();
            ISchedulerManager schedulerManager = this._schedulerFactory.CreateSchedulerManager(job.Scheduler);
            schedulerManager.RunJob(jobName);
        }

        public void RunJob<T>(string jobName, string group) where T : IClusteredJob, new()
        {
            T job = Activator.CreateInstance<T>();
            ISchedulerManager schedulerManager = this._schedulerFactory.CreateSchedulerManager(job.Scheduler);
            // The trigger call is not awaited, so any failure does not reach the caller.
            schedulerManager.TriggerJob(new JobKey(jobName, group));
        }

        public Task<int> GetScheduledJobsCount<T>() where T : IClusteredJob, new()
        {
            T job = Activator.CreateInstance<T>();
            return this._schedulerFactory.CreateSchedulerManager(job.Scheduler).GetClusteredJobsCount<T>();
        }

        /// <summary>
        /// Reads the jobs of type T stored in the group of the given scheduler type.
        /// </summary>
        public async Task<IEnumerable<IJobDetail>> GetClusteredJobs<T>(ClusteredSchedulerType schedulerType) where T : IClusteredJob, new()
        {
            // The scheduler here comes from the argument, not from an instance of T. Its name
            // serves both as the scheduler name and as the job group.
            ISchedulerManager schedulerManager = this._schedulerFactory.CreateSchedulerManager(schedulerType);
            IScheduler scheduler = await schedulerManager.GetScheduler(schedulerType.ToString());
            IReadOnlyCollection<JobKey> jobKeys = await scheduler.GetJobKeys(GroupMatcher<JobKey>.GroupEquals(schedulerType.ToString()));

            var jobs = new List<IJobDetail>();
            foreach (JobKey jobKey in jobKeys)
            {
                // Each key is fetched separately. A null detail is skipped, and the exact type
                // test leaves out subclasses of T.
                IJobDetail jobDetail = await schedulerManager.GetScheduledJob(jobKey);
                if (jobDetail != null && jobDetail.JobType == typeof(T))
                {
                    jobs.Add(jobDetail);
                }
            }

            return jobs;
        }

        public Task<IJobDetail> GetJob<T>(string jobName, string group) where T : IClusteredJob, new()
        {
            T job = Activator.CreateInstance<T>();
            return this._schedulerFactory.CreateSchedulerManager(job.Scheduler).GetScheduledJob(new JobKey(jobName, group));
        }

        /// <summary>
        /// Looks up by name alone, while the next overload builds a JobKey from name and group.
        /// </summary>
        public Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob<T>(string jobName) where T : IClusteredJob, new()
        {
            T job = Activator.CreateInstance<T>();
            return this._schedulerFactory.CreateSchedulerManager(job.Scheduler).GetTriggersForJob(jobName);
        }

        public Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob<T>(string jobName, string group) where T : IClusteredJob, new()
        {
            T job = Activator.CreateInstance<T>();
            return this._schedulerFactory.CreateSchedulerManager(job.Scheduler).GetTriggersForJob(new JobKey(jobName, group));
        }
    }
}
