namespace OBROVIK.Utility.SystemMonitor.Scheduler;

/// <summary>
/// System monitor job keys
/// </summary>
/// <remarks>
/// Keys are used by the elements which launch that type of jobs, and <see cref="SystemMonitorJob"/>
/// </remarks>
public static class SystemMonitorJobKeys
{
    /// <summary>
    /// Type of SystemMonitorOperation that is scheduled.
    /// </summary>
    public const string SystemMonitorOperation = nameof(SystemMonitorOperation);

    /// <summary>
    /// Ip of the host with the scheduled job.
    /// </summary>
    public const string Host = nameof(Host);
}
