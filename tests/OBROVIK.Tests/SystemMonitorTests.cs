/*
 * Drives SystemMonitorJob directly against the test database to check disk-space monitoring, with
 * no running Quartz scheduler. RunJob builds a hand-made execution context carrying the
 * GetDiskSpace operation and a host name, and the test moves the critical-disk-space setting
 * between extremes around its calls. It then checks the stored disk record and counts the disk-low
 * notification rows before and after.
 */
using FirebirdSql.Data.FirebirdClient;
using OBROVIK.DataAccess.Data.SystemMonitor;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Utility.DomainModel.SystemMonitor;
using OBROVIK.Utility.SystemMonitor.Scheduler;
using Quartz;
using Quartz.Impl;
using Quartz.Spi;
using Xunit;

namespace OBROVIK.Tests;

public class SystemMonitorTests {
    private const string CriticalDiskSpace = "SystemMonitoring_CriticalDiskSpace";

    /// <summary>
    /// Reads TestHost.Database and discards it, so whatever setup its getter does happens before a
    /// test starts.
    /// </summary>
    public SystemMonitorTests() => _ = TestHost.Database;

    [Fact]
    public async Task The_disk_space_job_records_the_disk_and_notifies_once_when_free_space_falls_below_the_setting() {
        var settings = new SystemConfigurationDataAccess();
        // No real free space can reach long.MaxValue, so every run sees the disk as below the
        // limit.
        settings.SetValue(CriticalDiskSpace, long.MaxValue.ToString());
        // The database may already hold such notifications, so the test compares against this
        // starting count.
        var before = DiskLowNotifications();

        await RunJob("monitor-host");
        await RunJob("monitor-host");

        var disk = new SystemMonitorDataAccess().GetDiskSpace("monitor-host");
        Assert.Equal(long.MaxValue, disk.CriticalDiscSpace);
        Assert.True(disk.FreeDiskSpace > 0);
        // Two runs while still low add only one notification.
        Assert.Equal(before + 1, DiskLowNotifications());

        // With a limit of 0 the next run sees enough space, and raising the limit again is
        // expected to notify a second time.
        settings.SetValue(CriticalDiskSpace, "0");
        await RunJob("monitor-host");
        settings.SetValue(CriticalDiskSpace, long.MaxValue.ToString());
        await RunJob("monitor-host");
        Assert.Equal(before + 2, DiskLowNotifications());
    }

    private static Task RunJob(string host) {
        var job = JobBuilder.Create<SystemMonitorJob>()
            .UsingJobData(SystemMonitorJobKeys.SystemMonitorOperation, SystemMonitorOperation.GetDiskSpace.ToString())
            .UsingJobData(SystemMonitorJobKeys.Host, host)
            .Build();
        // TriggerFiredBundle needs an IOperableTrigger, which the built trigger is cast to.
        var trigger = (IOperableTrigger)TriggerBuilder.Create().StartNow().Build();
        var bundle = new TriggerFiredBundle(job, trigger, null, false, DateTimeOffset.UtcNow, null, null, null);
        var systemMonitorJob = new SystemMonitorJob();
        // The scheduler is null, so this works only while the job never uses context.Scheduler.
        return systemMonitorJob.Execute(new JobExecutionContextImpl(null!, bundle, systemMonitorJob));
    }

    private static int DiskLowNotifications() {
        using var connection = new FbConnection(TestHost.Database.GetConnectionString());
        connection.Open();
        using var command = new FbCommand("SELECT COUNT(*) FROM \"Notifications\" WHERE \"title\" = 'LBL-NOTIFICATION_DISKLOW'", connection);
        return Convert.ToInt32(command.ExecuteScalar());
    }
}
