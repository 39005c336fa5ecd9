using OBROVIK.Utility.DomainModel.SystemMonitor;

namespace OBROVIK.Utility.SystemMonitor.Abstract;

/// <summary>
/// Class is responsible for scheduling system monitor jobs.
/// </summary>
public interface ISystemMonitorScheduler
{
    /// <summary>
    /// Schedule system monitoring job.
    /// </summary>
    /// <param name="settings">Settings of the system monitor job.</param>
    void ScheduleJob(SystemMonitorSettings settings);

    /// <summary>
    /// Remove all system monitor jobs.
    /// </summary>
    void RemoveJobs();

    /// <summary>
    /// Remove system monitor jobs that schedule monitoring for host with given ip.
    /// </summary>
    /// <param name="host"> Ip of the host </param>
    void RemoveJobs(string host);

    /// <summary>
    /// Update interval for all currently running system monitor jobs.
    /// </summary>
    /// <param name="interval"> New interval</param>
    void UpdateJobsInterval(int interval);

    /// <summary>
    /// Update interval for system monitor job for given host.
    /// </summary>
    /// <param name="interval"> New interval</param>
    /// <param name="host"> Ip of the system host </param>
    void UpdateJobsInterval(int interval, string host);
}
