namespace SystemMonitorJobs;

/// <summary>
/// System monitor configuration keys
/// </summary>
internal static class SettingKeys
{
    /// <summary>
    /// Key to defines critical disk space amount.
    /// </summary>
    public const string CriticalDiskSpaceKey = "SystemMonitoring_CriticalDiskSpace";

    /// <summary>
    /// Key to defines how often to collect data about disk space.
    /// </summary>
    public const string DiskMonitoringIntervalKey = "SystemMonitoring_DiskMonitoringInterval";
}
