/*
 * Schedules a recurring daily job that produces self-signed certificate expiry notifications, at
 * most once as far as the database records show. A count of stored system-level job records of the
 * certificate-expiry type decides whether anything is done. If none exist, a daily schedule
 * starting at the next day's 2 AM goes to the clustered scheduler, and the job ID it returns is
 * saved as such a record so later calls find it and stop. Scheduling failures are logged as
 * warnings instead of propagating.
 */
#region Using Directives

using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Service.SystemConfiguration.Scheduler.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;
using System;
using System.Collections.Generic;

#endregion Using Directives

namespace OBROVIK.Service.SystemConfiguration.Scheduler
{
    public class ExpiryScheduler : IExpiryScheduler
    {
        #region Fields

        private IClusteredScheduler clusteredScheduler;

        private ICommonDataAccess commonDataAccess;

        private ILogger<ExpiryScheduler> logger;

        #endregion Fields

        #region Constructor

        public ExpiryScheduler(IClusteredScheduler clusteredScheduler, ICommonDataAccess commonDataAccess, ILogger<ExpiryScheduler> logger)
        {
            if (clusteredScheduler == null)
            {
                throw new ArgumentNullException("clusteredScheduler");
            }

            if (commonDataAccess == null)
            {
                throw new ArgumentNullException("commonDataAccess");
            }

            this.clusteredScheduler = clusteredScheduler;
            this.commonDataAccess = commonDataAccess;
            this.logger = logger;
        }

        #endregion Constructor

        #region IExpiryScheduler

        /// <summary>
        /// Repeated calls return early once a record of this job type exists, before any schedule
        /// is built.
        /// </summary>
        public void ScheduleExpiryNotificationGeneration()
        {
            logger.LogDebug("ScheduleExpiryNotificationGeneration(): Scheduling Self signed certificate expiry job");

            // Check if the job is already created
            if (CheckSelfSignedCertExpiryJob())
            {
                logger.LogDebug("ScheduleExpiryNotificationGeneration(): Scheduling Self signed certificate expiry job is already created");
                return;
            }

            // Calculate the time to trigger the job
            // Trigger the job at next 2 AM everyday
            DateTime dt = DateTime.Today;
            // DateTime.Today is local midnight, so the start is always tomorrow at 02:00: a call
            // at 15:00 and a call at 01:00 both give the next day's 02:00, never the same day's.
            DateTime dt2 = dt.AddDays(1).AddHours(2);

            logger.LogDebug($"ScheduleExpiryNotificationGeneration(): Scheduling Self signed certificate expiry job to {dt2}");

            // Prepare the job schedule
            JobSchedule jobSchedule = new JobSchedule()
            {
                Type = ScheduleType.Daily,
                JobStartTime = dt2
            };

            // Prepare the arguments
            JobArguments jobArguments = new JobArguments()
            {
                Arguments = new Dictionary<string, object>()
            };

            // The generic argument of ScheduleJob picks the job class the scheduler will run, and
            // its returned ID is what gets persisted below; exceptions from either step end up in
            // the catch.
            try
            {
                // Create the self signed cert expiry job
                string quartzJobId = clusteredScheduler.ScheduleJob<SelfSignedCertificateExpiryJob>(jobArguments, jobSchedule);

                // Add an entry for this in the database
                var systemLevelQuartzJob = new SystemLevelQuartzJob()
                {
                    QuartzJobID = quartzJobId,
                    QuartzJobType = SystemLevelQuartzJobType.SelfSignedCertExpiryJob,
                    Timestamp = DateTime.UtcNow
                };

                // This row is what CheckSelfSignedCertExpiryJob counts, so it is written only
                // after ScheduleJob has returned an ID.
                commonDataAccess.AddSystemLevelQuartzJob(systemLevelQuartzJob);
            }
            catch (Exception ex)
            {
                logger.LogWarning("ScheduleExpiryNotificationGeneration(): Schedule Self signed certificate expiry job failed with exception " + ex.ToString());
            }
        }
        /// <summary>
        /// Any count above zero, including duplicates, means already scheduled; the scheduler
        /// itself is not queried.
        /// </summary>
        private bool CheckSelfSignedCertExpiryJob()
        {
            int noOfRecords = commonDataAccess.GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.SelfSignedCertExpiryJob);
            return noOfRecords > 0;
        }

        #endregion IExpiryScheduler
    }
}
