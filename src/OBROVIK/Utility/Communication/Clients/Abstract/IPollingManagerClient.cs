using OBROVIK.Utility.DomainModel.TaskManager;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    /// <summary>
    /// Hands polling tasks to the polling manager, which schedules them with the task manager.
    /// </summary>
    public interface IPollingManagerClient
    {
        Task<int> ScheduleTask(ScheduleTaskRequest request);
    }
}
