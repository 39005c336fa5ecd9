/*
 * Maps the reader's current row to a SystemMonitoringInfo with the host and its free and critical
 * disk-space values. It never advances the reader itself; whoever calls it does that.
 */
using System.Data;
using OBROVIK.Utility.DomainModel.SystemMonitor;

namespace OBROVIK.DataAccess.Data.SystemMonitor.Converters
{
    public class SystemMonitorConverter
    {
        public static SystemMonitoringInfo GetInfo(IDataReader reader)
        {
            return new SystemMonitoringInfo
            {
                Host = reader.GetString(reader.GetOrdinal("host")),
                FreeDiskSpace = reader.GetInt64(reader.GetOrdinal("free_disk_space")),
                CriticalDiscSpace = reader.GetInt64(reader.GetOrdinal("critical_disk_space"))
            };
        }
    }
}
