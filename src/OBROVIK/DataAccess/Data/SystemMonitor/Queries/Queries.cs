namespace OBROVIK.DataAccess.Data.SystemMonitor.Queries
{
    /// <summary>
    /// Contain all queries related to systemmonitor.
    /// </summary>
    public static class Queries
    {
        /// <summary>
        /// Select data from SystemMonitoringData by given host
        /// </summary>
        public const string GetDiskSpace =
            @"
SELECT * 
FROM [SystemMonitoringData]
WHERE [host] = @host";

        /// <summary>
        /// Update free and critical disk space by given host
        /// </summary>
        public const string UpdateDiskSpace =
      @"
IF EXISTS
(
	SELECT 1
	FROM SystemMonitoringData
	WHERE host = @host
)
	BEGIN
		UPDATE SystemMonitoringData
		SET
			free_disk_space = @freeSpace,
			critical_disk_space = @criticalSpace
		WHERE host = @host
	END
ELSE
	BEGIN
		INSERT INTO SystemMonitoringData
		(
			host,
			free_disk_space,
			critical_disk_space
		)
		VALUES
		(
			@host,
			@freeSpace,
			@criticalSpace
		)
	END;";
    }
}
