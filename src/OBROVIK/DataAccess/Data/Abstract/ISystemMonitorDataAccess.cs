using OBROVIK.Utility.DomainModel.SystemMonitor;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Contract for per-host disk space monitoring data.
    /// </summary>
    public interface ISystemMonitorDataAccess
    {
        // Get system monitor information about free disk space and critical disk space for app server.
        SystemMonitoringInfo GetDiskSpace(string host);

        /// <summary>
        /// Inserts the host row when missing and updates it otherwise, so one row per host is kept.
        /// </summary>
        void UpdateDiskSpace(SystemMonitoringInfo info);
    }
}
