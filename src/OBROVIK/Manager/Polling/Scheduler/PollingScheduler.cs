/*
 * Turns PollingInterval records into jobs on the clustered scheduler, and each job runs PollingJob
 * when it fires. Both scheduling methods pack category and device ids into a JobArguments
 * dictionary under the PollingSchedulerConstants keys; recurring jobs also get a priority. Each
 * method pairs the arguments with a JobSchedule and returns the job id the scheduler gives back.
 * Those ids are what CancelPollingJobs later takes to unschedule the jobs.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Manager.Polling.Scheduler.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.DataAccess.Data.Polling.Models;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Manager.Polling.Scheduler
{
    public class PollingScheduler : IPollingScheduler
    {
        /// <summary>
        /// Clustered scheduler that stores and fires the jobs created here.
        /// </summary>
        private IClusteredScheduler _scheduler;
        private readonly ILogger<IPollingScheduler> _logger;

        /// <summary>
        /// Both dependencies are required; a null one throws ArgumentNullException.
        /// </summary>
        public PollingScheduler(IClusteredScheduler scheduler, ILogger<IPollingScheduler> logger)
        {
            if (scheduler == null)
            {
                throw new ArgumentNullException(nameof(scheduler));
            }
            _scheduler = scheduler;

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            _logger = logger;
        }

        /// <summary>
        /// Schedule an Immediate job
        /// </summary>
        /// <param name="pollingJob">Polling Job data</param>
        /// <returns>Job Id</returns>
        public string ScheduleImmediatePollingJob(PollingInterval pollingJob)
        {
            // The job runs once at the record's ScheduleTime; IntervalTime is not used for an
            // immediate job.
            JobSchedule schedule = new JobSchedule()
            {
                Type = ScheduleType.Immediate,
                JobStartTime = pollingJob.ScheduleTime
            };

            // Unlike the recurring path, no priority entry is added here.
            JobArguments jobParams = new JobArguments()
            {
                Arguments = new Dictionary<string, object>()
                {
                    { PollingSchedulerConstants.PollCategory, pollingJob.Category },
                    { PollingSchedulerConstants.DeviceIds, pollingJob.DeviceIds }
                }
            };

            var output = _scheduler.ScheduleJob<PollingJob>(jobParams, schedule);
            return output;
        }

        /// <summary>
        /// Schedule a recurring polling job
        /// </summary>
        /// <param name="pollingJob">Polling Job data</param>
        /// <returns>Job Id</returns>
        public string SchedulePollingJob(PollingInterval pollingJob)
        {
            // IntervalTime is read as minutes, e.g. 90 gives a repetition interval of 1 hour 30
            // minutes.
            JobSchedule schedule = new JobSchedule()
            {
                Type = ScheduleType.Recurring,
                JobStartTime = pollingJob.ScheduleTime,
                RepetitionInterval = new TimeSpan(0, pollingJob.IntervalTime, 0),
            };

            JobArguments jobParams = new JobArguments()
            {
                Arguments = new Dictionary<string, object>()
                {
                    { PollingSchedulerConstants.PollCategory, pollingJob.Category },
                    { PollingSchedulerConstants.DeviceIds, pollingJob.DeviceIds },
                    { PollingSchedulerConstants.Priority, pollingJob.Priority }
                }
            };

            // The returned string is the id to keep for a later CancelPollingJobs call.
            var output = _scheduler.ScheduleJob<PollingJob>(jobParams, schedule);
            return output;
        }

        /// <summary>
        /// Cancel a scheduled polling job
        /// </summary>
        /// <param name="pollingJobId">Polling Job Id</param>
        public void CancelPollingJobs(string[] pollingJobId)
        {
            // All given ids go to the scheduler in one call, with PollingJob as the job type.
            _scheduler.UnscheduleJobs<PollingJob>(pollingJobId);
        }

    }
}
