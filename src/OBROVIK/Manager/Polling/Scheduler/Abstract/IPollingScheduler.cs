using OBROVIK.DataAccess.Data.Polling.Models;

namespace OBROVIK.Manager.Polling.Scheduler.Abstract
{
    /// <summary>
    /// Polling Task Scheduler to schedule polling jobs of different category
    /// </summary>
    public interface IPollingScheduler
    {
        /// <summary>
        /// Cancel a scheduled polling Job
        /// </summary>
        /// <param name="pollingJobId">Job Ids to cancel polling.</param>
        void CancelPollingJobs(string[] pollingJobId);

        /// <summary>
        /// Schedule a recurring polling job
        /// </summary>
        /// <param name="pollingJob">Polling Job object</param>
        /// <returns>Task Id</returns>
        string SchedulePollingJob(PollingInterval pollingJob);

        /// <summary>
        /// Schedule an immediate polling job
        /// </summary>
        /// <param name="pollingJob">Polling Job object</param>
        /// <returns>Task Id</returns>
        string ScheduleImmediatePollingJob(PollingInterval pollingJob);

    }
}
