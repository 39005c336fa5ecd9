/*
 * Base for monitoring jobs run by Quartz: each subclass receives the job's execution context and
 * implements Execute, using the monitor and configuration data access resolved here.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemMonitor;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.SystemMonitor.Abstract
{
    internal abstract class SystemMonitorExecutor
    {
        protected readonly Quartz.IJobExecutionContext Context;
        protected readonly ISystemMonitorDataAccess DataAccess;
        protected readonly ISystemConfigurationDataAccess ConfigurationDataAccess;

        /// <summary>
        /// Both data access services come from the global IoC container at construction, so it must
        /// be configured before a job runs.
        /// </summary>
        protected SystemMonitorExecutor(Quartz.IJobExecutionContext context)
        {
            Context = context;
            DataAccess = IoC.Instance().Get<ISystemMonitorDataAccess>();
            ConfigurationDataAccess = IoC.Instance().Get<ISystemConfigurationDataAccess>();
        }

        public abstract void Execute();
    }
}
