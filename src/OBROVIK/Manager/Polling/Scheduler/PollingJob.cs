/*
 * Runs when a scheduled polling job fires. It reads category, priority and device ids from the job
 * data and hands them to IPollingService, which creates the actual polling task. Dependencies come
 * from the IoC container at execution time, not through a constructor. Settings jobs do nothing,
 * and toner re-enrollment jobs go ahead only while automatic re-enrollment is enabled in system
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Quartz;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Manager.Polling.Service.Abstract;
using OBROVIK.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.DataAccess.Data.Abstract;

namespace OBROVIK.Manager.Polling.Scheduler
{
    public class PollingJob : IClusteredJob
    {
        public async System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            var logger = IoC.Instance().Get<ILogger<PollingJob>>();
            IPollingService service = IoC.Instance().Get<IPollingService>();

            //Getting the job data map from the job parameter
            var pollingCategory = (PollingCategory)Convert.ToInt32(context.JobDetail.JobDataMap.Get("category"));
            // These literal keys match the PollingSchedulerConstants values that PollingScheduler
            // uses for job arguments; Convert.ToInt32 turns each stored value into the enum's
            // number.
            var priorityLevel = (PollingPriority)Convert.ToInt32(context.JobDetail.JobDataMap.Get("priority"));
            logger.LogDebug($"Execute(): Polling job of category " + pollingCategory + priorityLevel + " is executing.");

            // A Settings job skips this whole block and ends without scheduling anything.
            if (!pollingCategory.Equals(PollingCategory.Settings))
            {
                if (pollingCategory.Equals(PollingCategory.TonerReEnrollment))
                {
                    ISystemConfigurationDataAccess mDataAccess = IoC.Instance().Get<ISystemConfigurationDataAccess>();
                    // The setting is read each time the job fires, so turning it off stops later
                    // runs without cancelling the schedule.
                    if (mDataAccess.IsAutoReEnrollmentEnabled())
                    {
                        logger.LogDebug("Execute(): polling job of category " + pollingCategory + priorityLevel + " is creating, automatic re-enrollment is ON");
                    }
                    else
                    {
                        logger.LogDebug("Execute(): polling job of category " + pollingCategory + priorityLevel + " is not creating, automatic re-enrollment is OFF");
                        return;
                    }

                }

                // The device ids are read only for categories that reach this point.
                var deviceIds = (IEnumerable<string>)context.JobDetail.JobDataMap.Get("deviceIds");
                service.SchedulePollingTask(pollingCategory, deviceIds, priorityLevel);
            }
        }

        /// <summary>
        /// Names the polling scheduler as the clustered scheduler type for this job.
        /// </summary>
        public ClusteredSchedulerType Scheduler
        {
            get { return ClusteredSchedulerType.PollingScheduler; }
        }
    }
}
