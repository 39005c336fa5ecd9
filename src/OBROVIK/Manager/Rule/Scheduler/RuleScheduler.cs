/*
 * Registers the single cyclic rule job. A SystemLevelQuartzJob row of type Rule in the data store
 * marks that the job exists. Only the call that adds that row goes on to schedule RuleJob on the
 * clustered scheduler every 15 minutes. Calls that find the row already present return an empty
 * string instead of the scheduler's result.
 */
using System;
using System.Collections.Generic;
using DataAccessHelper = OBROVIK.DataAccess.Data.Abstract;
using DataAccessModel = OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Manager.Rule.Scheduler.Abstract;
using OBROVIK.Utility.Ioc;
using SchedulerModel = OBROVIK.Utility.Scheduler.Environment.Models;
using OBROVIK.Utility.Scheduler.Environment.Abstract;

namespace OBROVIK.Manager.Rule.Scheduler
{
    /// <summary>
    /// Class RuleScheduler
    /// </summary>
    public class RuleScheduler :IRuleScheduler
    {
        #region Member Variables
        private IClusteredScheduler _clusteredScheduler;
        /// <summary>
        /// This lock is an instance field, so it serializes the check-and-add only among calls made
        /// through this RuleScheduler object.
        /// </summary>
        private readonly object locker = new object();
        #endregion

        #region Construction
        /// <summary>
        /// Initialize a new instance of the <see cref="RuleScheduler"/> class.
        /// </summary>
        public RuleScheduler(IClusteredScheduler clusteredScheduler )
        {
            
            if (clusteredScheduler == null)
            {
                // Fails at construction rather than at the first ScheduleRuleJob call.
                throw new ArgumentNullException("clusteredScheduler");
            }

            _clusteredScheduler = clusteredScheduler;
        }
        #endregion
        #region Public Implementations

        /// <summary>
        /// Schedules the rule job.
        /// </summary>
        public string ScheduleRuleJob()
        {
            DataAccessHelper.ICommonDataAccess dataAccess = IoC.Instance().Get<DataAccessHelper.ICommonDataAccess>();

            //Add only one rule job per service
            if (dataAccess.GetSystemLevelQuartzJobCount(DataAccessModel.SystemLevelQuartzJobType.Rule) > 0)
            {
                // Returns early without taking the lock when the job row already exists.
                return string.Empty;
            }

            // The count is checked again inside the lock because another caller on this instance
            // may have added the row between the first check and here.
            lock (locker)
            {
                if (dataAccess.GetSystemLevelQuartzJobCount(DataAccessModel.SystemLevelQuartzJobType.Rule) <= 0)
                {
                    DataAccessModel.SystemLevelQuartzJob systemLevelQuartzJob = new DataAccessModel.SystemLevelQuartzJob()
                    {
                        QuartzJobType = DataAccessModel.SystemLevelQuartzJobType.Rule
                    };

                    // The row is written before the job is scheduled; if ScheduleJob later throws,
                    // the row stays and later calls return an empty string.
                    dataAccess.AddSystemLevelQuartzJob(systemLevelQuartzJob);
                }
                else
                {
                    return string.Empty;
                }
            }

            SchedulerModel.JobSchedule schedule = new SchedulerModel.JobSchedule();
            schedule.Type = SchedulerModel.ScheduleType.Cyclic;
            // TimeSpan(0, 15, 0) is hours, minutes and seconds, so the job repeats every 15
            // minutes.
            schedule.RepetitionInterval = new TimeSpan(0, 15, 0);

            var arg = new SchedulerModel.JobArguments();
            // RuleJob.Execute does not read its context, so an empty argument dictionary is
            // passed.
            arg.Arguments = new Dictionary<string, object>();

            // This point is reached only by the caller that added the row while holding the lock.
            return _clusteredScheduler.ScheduleJob<RuleJob>(arg, schedule);
        }
        #endregion
    }
}
