/*
 * Contract registered as one shared instance by DiscoveryActivator. Task ids are the task
 * manager's ints, while saved discovery tasks are known by a string job name that AddDiscoveryTask
 * returns and that GetDiscoveryJob, RunDiscoveryTask and DeleteDiscoveryJobs take.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Discovery;

namespace OBROVIK.Manager.Discovery.Services
{
    /// <summary>
    /// Discovery tasks: run now, scheduled or saved for later, their status and their results.
    /// </summary>
    public interface IDiscoveryManager
    {
        Task<int> ScheduleDiscovery(DiscoveryDetails discoveryDetails, string createdBy);

        /// <summary>
        /// DiscoveryJob calls this when a saved task's schedule fires, with the details and creator
        /// stored in its job data.
        /// </summary>
        Task<int> InitiateDiscovery(DiscoveryDetails discoveryDetails, string createdBy);

        int GetActiveDiscoveryTaskId();

        Task<int> GetScheduledDiscoveryTasksCount();

        Task<IEnumerable<DiscoveryBaseInfo>> GetDiscoveryScheduledTasks();

        void DeleteDiscoveryJobs(IEnumerable<string> jobNames);

        Task<DiscoveryDetails> GetDiscoveryJob(string jobName);

        Task<int> RunDiscoveryTask(string jobName, string createdBy);

        Task<DiscoveryStatus> GetDiscoveryTaskStatus(int taskId);

        string AddDiscoveryTask(DiscoveryDetails discoveryDetails, string createdBy);

        void CreateDiscoveryTaskFinishedNotification(int taskId);

        DiscoveryDetails GetDefaultDiscoverySettings(bool isPasswordsRequired = false);
    }
}
