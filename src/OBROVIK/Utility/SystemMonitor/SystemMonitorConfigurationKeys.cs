/*
 * Keys used to look up system monitoring settings in the system configuration store.
 */
namespace OBROVIK.Utility.SystemMonitor
{
    internal static class SystemMonitorConfigurationKeys
    {
        public const string DiskMonitoringInterval = "SystemMonitoring_DiskMonitoringInterval";
        public const string CriticalDiskSpace = "SystemMonitoring_CriticalDiskSpace";
    }
}
