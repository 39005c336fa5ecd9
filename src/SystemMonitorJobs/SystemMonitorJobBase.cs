/*
 * Base for system monitor jobs. It keeps the Quartz context and resolves monitor and configuration
 * data access once per instance, for subclasses to use in Run.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Ioc;
using Quartz;

namespace SystemMonitorJobs;

internal abstract class SystemMonitorJobBase
{
    protected readonly IJobExecutionContext jobContext;
    protected readonly ISystemMonitorDataAccess monitorDataAccess;
    protected readonly ISystemConfigurationDataAccess configurationDataAccess;

    public abstract void Run();

    protected SystemMonitorJobBase(IJobExecutionContext context)
    {
        jobContext = context;

        monitorDataAccess = IoC.Instance().Get<ISystemMonitorDataAccess>();
        configurationDataAccess = IoC.Instance().Get<ISystemConfigurationDataAccess>();
    }
}
