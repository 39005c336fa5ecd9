/*
 * A Quartz job that also reports which clustered scheduler owns it.
 */
using Quartz;

namespace OBROVIK.Utility.Scheduler.Environment.Abstract
{
    public interface IClusteredJob : IJob
    {
        ClusteredSchedulerType Scheduler { get; }
    }
}
