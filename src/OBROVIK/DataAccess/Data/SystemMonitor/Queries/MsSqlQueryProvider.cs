/*
 * SQL Server versions of the two monitoring statements. The upsert first checks with IF EXISTS
 * whether the host already has a row; it then updates that row's disk-space columns, or inserts a
 * new row if none exists.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.SystemMonitor.Queries
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Selects every column; GetInfo reads host, free_disk_space and critical_disk_space from
        /// the result by name.
        /// </summary>
        public override string GetDiskSpace => @"
SELECT * 
FROM [SystemMonitoringData]
WHERE [host] = @host";

        public override string UpdateDiskSpace => @"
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
