/*
 * Quartz job run by the clustered rule scheduler that asks the rule service to check for alerts
 * left unresolved. Any failure from that check is logged instead of rethrown.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Quartz;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Manager.Rule.Service.Abstract;

namespace OBROVIK.Manager.Rule.Scheduler
{
    /// <summary>
    /// Class RuleJob
    /// </summary>
    public class RuleJob : IClusteredJob
    {
        /// <summary>
        /// Ties the job to the RuleScheduler cluster type.
        /// </summary>
        public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.RuleScheduler;

        /// <summary>
        /// Execute scheduled job.
        /// </summary>
        /// <param name="context">Job execution context.</param>
        public async System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            // Services are resolved from the container on every run, before the try block, so an
            // error here reaches the scheduler rather than these logs.
            IRuleService ruleService = IoC.Instance().Get<IRuleService>();
            ILogger<IRuleService> logger = IoC.Instance().Get<ILogger<IRuleService>>();
            logger.LogDebug("RuleJob:Execute()");
            try
            {
                await ruleService.CheckUnresolvedAlertInXHrsDys();
            }
            catch (Exception ex)
            {
                // Message, stack trace and inner exception are logged as three separate error
                // entries. The job then completes normally, so Quartz sees no failure.
                logger.LogError("RuleJob:Execute(): Exception Message: " + ex.Message);
                logger.LogError("RuleJob:Execute(): Exception Stack Trace: " + ex.StackTrace);
                logger.LogError(string.Format("RuleJob:Execute(): Exception Inner Exception: {0}", ex.InnerException));
            }
        }
    }
}
