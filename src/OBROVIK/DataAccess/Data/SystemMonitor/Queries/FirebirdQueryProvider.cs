/*
 * Firebird SQL for the monitoring table, with quoted identifiers. UPDATE OR INSERT with MATCHING
 * on host makes the write a single-statement upsert keyed on host.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.SystemMonitor.Queries
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string GetDiskSpace => @"
SELECT * 
FROM ""SystemMonitoringData"" 
WHERE ""host"" = @host";

        public override string UpdateDiskSpace => @"
UPDATE OR INSERT INTO ""SystemMonitoringData"" 
    (""host"", ""free_disk_space"", ""critical_disk_space"")
VALUES(@host, @freeSpace, @criticalSpace)
MATCHING(""host"")";
    }
}
