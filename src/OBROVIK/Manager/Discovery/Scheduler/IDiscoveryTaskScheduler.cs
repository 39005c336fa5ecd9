using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Discovery.Scheduler
{
    public interface IDiscoveryTaskScheduler
    {
        /// <summary>
        /// Hands a discovery of the targets to the task manager to run at once; returns the task id.
        /// </summary>
        Task<int> ScheduleImmediateDiscoveryTask(DiscoveryDetails discoveryDetails, List<OperationTarget> discoveryTargets, string createdBy);
    }
}
