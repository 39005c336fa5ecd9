/*
 * Quartz entry point for system monitor work. It reads the operation name stored in the job data
 * and builds the matching job through SystemMonitorJobFactory. It then runs that job and records
 * the last-run time of system monitor jobs in the database.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.SystemMonitor.Abstract;
using SystemMonitorJobs;
using Microsoft.Extensions.Logging;
using Quartz;
using System;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.SystemMonitor;


namespace OBROVIK.Utility.SystemMonitor.Scheduler;

public class SystemMonitorJob : IClusteredJob
{
    public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.SystemMonitorScheduler;

    /// <inheritdoc />
    public async Task Execute(IJobExecutionContext context)
    {
        try
        {
            // A missing or unknown operation name throws here, and the catch below handles it like
            // any failure in Run.
            var operation = (SystemMonitorOperation)Enum.Parse(typeof(SystemMonitorOperation), (string)context.JobDetail.JobDataMap.Get("SystemMonitorOperation"));

            var jobWrapper = SystemMonitorJobFactory.Create(operation, context);

            jobWrapper.Run();

            var commonDataAccess = IoC.Instance().Get<ICommonDataAccess>();
            // The timestamp is written only after Run returns without throwing.
            commonDataAccess.UpdateSystemLevelQuartzJobTimestamp(DateTime.UtcNow, SystemLevelQuartzJobType.SystemMonitorJob);
        }
        catch (Exception ex)
        {
            // The logger is resolved inside its own try, so a failure to resolve it cannot escape
            // Execute.
            try
            {
                // Try to log the error if logger is available
                var logger = IoC.Instance().Get<ILogger<SystemMonitorJob>>();
                logger.LogError($"{nameof(Execute)}(): Execution system monitor job failed with exception {ex}");
            }
            catch
            {
                // App is not up yet, cannot log
            }
        }
    }
}
