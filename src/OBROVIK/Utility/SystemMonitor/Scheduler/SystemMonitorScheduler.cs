/*
 * Manages system monitor jobs on the clustered scheduler and keeps a SystemLevelQuartzJob record
 * for each one, keyed by host, so later calls can find a host's job id. ScheduleJob registers
 * SystemMonitorJob with the operation name and host as its arguments. Removal and interval updates
 * look up those records, unschedule by the stored id and delete the record. Interval updates then
 * reschedule through ScheduleJob. Every public method logs exceptions instead of throwing, so
 * callers get no failure signal.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.SystemMonitor;
using OBROVIK.Utility.Resources;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using OBROVIK.Utility.SystemMonitor.Abstract;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Common;

namespace OBROVIK.Utility.SystemMonitor.Scheduler;

/// <summary>
/// <see cref="ISystemMonitorScheduler"/>
/// </summary>
public class SystemMonitorScheduler : ISystemMonitorScheduler
{
    /// <summary>
    /// Clustered scheduler that runs SystemMonitorJob; the job ids it returns are what the database
    /// records store.
    /// </summary>
    private readonly IClusteredScheduler _scheduler;
    private readonly ILogger<SystemMonitorScheduler> _logger;
    /// <summary>
    /// Holds the SystemLevelQuartzJob records that tie each host to its scheduled job id.
    /// </summary>
    private readonly ICommonDataAccess _commonDataAccess;

    /// <summary>
    /// Constructor.
    /// </summary>
    public SystemMonitorScheduler(
        IClusteredScheduler scheduler,
        ICommonDataAccess dataAccess,
        ILogger<SystemMonitorScheduler> logger)
    {
        _scheduler = scheduler;
        _commonDataAccess = dataAccess;
        _logger = logger;
    }

    /// <summary>
    /// Function which creates a job for the system monitor.
    /// If it is the first job it will also start it.
    /// </summary>
    /// <param name="settings"> Settings of system monitor job. </param>
    public void ScheduleJob(SystemMonitorSettings settings)
    {
        // Interval is read as seconds: an Interval of 600 gives a repetition every 10 minutes.
        var schedule = new JobSchedule
        {
            Type = ScheduleType.Repeated,
            RepetitionInterval = TimeSpan.FromSeconds(settings.Interval)
        };

        // SystemMonitorJob reads these keys back from the JobDataMap. The operation is stored as
        // its enum name so that Enum.Parse there can turn it back into the enum.
        var arguments = new JobArguments
        {
            Arguments = new Dictionary<string, object>
            {
                {"SystemMonitorOperation", settings.Operation.ToString()},
                {"Host", settings.Host}
            }
        };

        try
        {
            // A recorded count of exactly one for this host means its job already exists, so
            // nothing new is scheduled and repeated calls for the same host do not add a second
            // schedule.
            var sysLevelQuartzJobCount = _commonDataAccess.GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.SystemMonitorJob, settings.Host);
            if (sysLevelQuartzJobCount == 1)
            {
                _logger.LogDebug("ScheduleJob(): System monitor jod has been already run on this host.");
                return;
            }

            // The job is scheduled before the record is written because the record needs the id
            // returned here.
            var quartzJobId = _scheduler.ScheduleJob<SystemMonitorJob>(arguments, schedule);

            var job = new SystemLevelQuartzJob
            {
                QuartzJobID = quartzJobId,
                QuartzJobType = SystemLevelQuartzJobType.SystemMonitorJob,
                Timestamp = DateTime.UtcNow,
                Host = settings.Host
            };
            _commonDataAccess.AddSystemLevelQuartzJob(job);
        }
        catch (Exception ex)
        {
            // Failures are logged and swallowed, so the caller cannot tell whether a job was
            // scheduled.
            _logger.LogError($"{nameof(ScheduleJob)}(): Schedule system monitor jod failed with exception {ex}.");
        }
    }

    /// <summary>
    /// Removes all system monitor jobs.
    /// </summary>
    public void RemoveJobs()
    {
        try
        {
            var jobs = _commonDataAccess.GetSystemLevelQuartzJobs(SystemLevelQuartzJobType.SystemMonitorJob);
            foreach (var job in jobs)
            {
                // Unscheduling uses the id stored when the job was scheduled, and the record is
                // deleted only after that call returns. An exception ends the loop and leaves the
                // later jobs and their records in place.
                _scheduler.UnscheduleJob<SystemMonitorJob>(job.QuartzJobID);
                _commonDataAccess.RemoveSystemLevelQuartzJob(job.QuartzJobID);
            }
        }
        catch (Exception ex)
        {
            _logger.LogError($"{nameof(RemoveJobs)}(): System monitior job removal failed with exception {ex}.");
        }
    }

    /// <summary>
    /// Remove system system monitor job for host with given ip.
    /// </summary>
    /// <param name="host"> Host ip </param>
    public void RemoveJobs(string host)
    {
        try
        {
            // A host with no record raises here, and the exception ends up only as a logged error,
            // so this method returns normally to its caller either way.
            var job = _commonDataAccess.GetSystemLevelQuartzJob(SystemLevelQuartzJobType.SystemMonitorJob, host) ?? throw new InvalidOperationException("In host " + host + " is no system monitor job.");
            _scheduler.UnscheduleJob<SystemMonitorJob>(job.QuartzJobID);
            _commonDataAccess.RemoveSystemLevelQuartzJob(job.QuartzJobID);
        }
        catch (Exception ex)
        {
            _logger.LogError($"{nameof(RemoveJobs)}(): System monitior job removal failed with exception {ex}.");
        }
    }

    /// <summary>
    /// Updates all system monitor jobs with the new interval.
    /// </summary>
    /// <param name="interval"> New interval for monitor job </param>
    public void UpdateJobsInterval(int interval)
    {
        try
        {
            var jobs = _commonDataAccess.GetSystemLevelQuartzJobs(SystemLevelQuartzJobType.SystemMonitorJob);
            foreach (var job in jobs)
            {
                // The record is deleted before ScheduleJob is called so that its per-host count
                // check sees no job and schedules anew. The operation is always rebuilt as
                // GetDiskSpace, whatever the old job ran.
                _scheduler.UnscheduleJob<SystemMonitorJob>(job.QuartzJobID);
                _commonDataAccess.RemoveSystemLevelQuartzJob(job.QuartzJobID);
                ScheduleJob(new SystemMonitorSettings { Interval = interval, Host = job.Host, Operation = SystemMonitorOperation.GetDiskSpace });
            }
        }
        catch (Exception ex)
        {
            _logger.LogError($"{nameof(RemoveJobs)}(): System monitior job removal failed with exception {ex}.");
        }
    }

    /// <summary>
    /// Updates system monitor job with the new interval for the given host.
    /// </summary>
    /// <param name="interval"> New interval </param>
    /// <param name="host"> Ip of the system host </param>
    public void UpdateJobsInterval(int interval, string host)
    {
        try
        {
            var job = _commonDataAccess.GetSystemLevelQuartzJob(SystemLevelQuartzJobType.SystemMonitorJob, host) ?? throw new InvalidOperationException("In host " + host + " is no system monitor job.");
            _scheduler.UnscheduleJob<SystemMonitorJob>(job.QuartzJobID);
            _commonDataAccess.RemoveSystemLevelQuartzJob(job.QuartzJobID);
            // As in the loop above, the record is deleted first so that ScheduleJob's count check
            // does not skip this host.
            ScheduleJob(new SystemMonitorSettings { Interval = interval, Host = host, Operation = SystemMonitorOperation.GetDiskSpace });
        }
        catch (Exception ex)
        {
            _logger.LogError($"{nameof(RemoveJobs)}(): System monitior job removal failed with exception {ex}.");
        }
    }
}
