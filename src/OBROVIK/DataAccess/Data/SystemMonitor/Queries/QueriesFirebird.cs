namespace OBROVIK.DataAccess.Data.SystemMonitor.Queries
{
    /// <summary>
    /// Contain all firebird queries related to systemmonitor.
    /// </summary>
    public static class QueriesFirebird
    {
        /// <summary>
        /// Select data from SystemMonitoringData by given host
        /// </summary>
        public const string GetDiskSpace =
            @"
SELECT * 
FROM ""SystemMonitoringData"" 
WHERE ""host"" = @host";

        /// <summary>
        /// Update free and critical disk space by given host
        /// </summary>
        public const string UpdateDiskSpace =
      @"
UPDATE OR INSERT INTO ""SystemMonitoringData"" 
    (""host"", ""free_disk_space"", ""critical_disk_space"")
VALUES(@host, @freeSpace, @criticalSpace)
MATCHING(""host"")";
    }
}
