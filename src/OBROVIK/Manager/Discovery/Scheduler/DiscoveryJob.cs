using System.Threading.Tasks;
using OBROVIK.Manager.Discovery.Services;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;

namespace OBROVIK.Manager.Discovery.Scheduler
{
    /// <summary>
    /// A saved discovery task. On its schedule it starts the discovery its details describe; a task
    /// saved without a schedule ("AddedJob") waits to be run by name.
    /// </summary>
    public class DiscoveryJob : IClusteredJob
    {
        public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.Memory;

        public System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            var dataMap = context.JobDetail.JobDataMap;
            if (dataMap.ContainsKey("AddedJob"))
            {
                return System.Threading.Tasks.Task.CompletedTask;
            }

            return IoC.Instance().Get<IDiscoveryManager>().InitiateDiscovery((DiscoveryDetails)dataMap["DiscoveryDetails"], dataMap["CreatedBy"] as string);
        }
    }
}
