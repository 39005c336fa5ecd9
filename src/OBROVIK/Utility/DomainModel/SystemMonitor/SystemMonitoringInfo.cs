/*
 * Plain per-host record of free and critical disk space, both held as long values.
 */
namespace OBROVIK.Utility.DomainModel.SystemMonitor
{
    public class SystemMonitoringInfo
    {
        public string Host { get; set; }
        public long FreeDiskSpace { get; set; }
        public long CriticalDiscSpace { get; set; }
    }
}
