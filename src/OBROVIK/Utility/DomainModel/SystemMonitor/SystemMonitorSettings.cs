/*
 * Plain, unattributed settings holding a monitor operation, an integer interval and a host.
 */
namespace OBROVIK.Utility.DomainModel.SystemMonitor
{
    public class SystemMonitorSettings
    {
        public SystemMonitorOperation Operation { get; set; }

        public int Interval { get; set; }

        public string Host { get; set; }
    }
}
