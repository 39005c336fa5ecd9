using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common;
using OBROVIK.DataAccess.Data.Notifications;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.Data.SystemMonitor;
using OBROVIK.Utility.DomainModel.SystemMonitor;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.SystemMonitor.Abstract;
using SystemMonitorJobs;
using Microsoft.Extensions.DependencyInjection;

namespace OBROVIK.Utility.SystemMonitor;

/// <summary>
/// Class holds functions for registering services and starting monitoring.
/// </summary>
public static class SystemMonitoring
{
    /// <summary>
    /// Function for registering services to the service collection.
    /// </summary>
    /// <param name="services"> Service collection </param>
    public static void RegisterServices(IServiceCollection services)
    {
        // All of these are singletons, so every job run shares the same data-access instances.
        services.AddSingleton(typeof(ICommonDataAccess), typeof(CommonDataAccess));
        services.AddSingleton(typeof(ISystemConfigurationDataAccess), typeof(SystemConfigurationDataAccess));
        services.AddSingleton(typeof(ISystemMonitorDataAccess), typeof(SystemMonitorDataAccess));
        services.AddSingleton(typeof(ISystemMonitorScheduler), typeof(Scheduler.SystemMonitorScheduler));
        services.AddSingleton(typeof(INotificationDataAccess), typeof(NotificationDataAccess));
    }

    /// <summary>
    /// Method starts job of system monitor which controls disk space.
    /// It is used when new host was added/found.
    /// </summary>
    /// <param name="ip"> Ip of the host </param>
    public static void StartDiskSpaceMonitoring(string ip)
    {
        var systemMonitorScheduler = IoC.Instance().Get<ISystemMonitorScheduler>();
        var systemConfigurationDataAccess = IoC.Instance().Get<ISystemConfigurationDataAccess>();
        // Interval is in seconds; an unset or non-integer value falls back to 600 seconds.
        var monitoringInterval = systemConfigurationDataAccess.GetValue(SettingKeys.DiskMonitoringIntervalKey);
        int interval;
        if (monitoringInterval == null || !int.TryParse(monitoringInterval, out interval))
        {
            interval = 10 * 60; // 10 minutes
        }

        // Any existing job for this host is removed first so that ScheduleJob's count check does
        // not skip it. When there is none, RemoveJobs only logs an error and the job is still
        // scheduled.
        systemMonitorScheduler.RemoveJobs(ip);

        systemMonitorScheduler.ScheduleJob(new SystemMonitorSettings
        {
            Operation = SystemMonitorOperation.GetDiskSpace,
            Host = ip,
            Interval = interval
        });
    }
}
