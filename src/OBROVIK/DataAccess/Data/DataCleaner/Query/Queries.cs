/*
 * Keeps the cleanup SQL as internal constants. These are the period-based DELETE statements that
 * expect a date cutoff parameter, the statements that record referenced job names in TempNameTable
 * and delete unreferenced scheduler job details, and the Firebird catalog query that lists
 * TEMP-prefixed tables. The text matches the statements written inline in DataCleanerDataAccess.
 */
using OBROVIK.Utility.DomainModel.AuditLog;

namespace OBROVIK.DataAccess.Data.DataCleaner.Query
{
    class Queries
    {
        #region DELETE

        internal const string DeleteToners = @"
        DELETE FROM ""DeviceToners""
        WHERE ""added_time"" < @date";


        internal const string DeleteCounters = @"
        DELETE FROM ""DeviceCounter""
        WHERE ""added_time"" < @date";


        /// <summary>
        /// Only completed alerts are deleted; rows exactly at the cutoff are kept by the strict
        /// comparison.
        /// </summary>
        internal const string DeleteAlerts = @"
        DELETE FROM ""DeviceAlerts""
        WHERE ""receive_time"" < @date AND ""is_completed"" = 1";

        internal const string DeleteReports = @"
        DELETE FROM ""Reports""
        WHERE ""generated_time"" < @date";


        internal const string DeleteNotifications = @"
        DELETE FROM ""Notifications""
        WHERE ""timestamp"" < @date";


        internal const string DeleteAuditLogs = @"
        DELETE FROM ""AuditLog""
        WHERE ""timestamp"" < @date";

        /// <summary>
        /// Both Store statements must run before DeleteUnreferencedJobs, since any name absent from
        /// TempNameTable counts as unreferenced.
        /// </summary>
        internal const string StoreTriggerReferencedJobs = @"INSERT INTO ""TempNameTable""
SELECT ""JOB_NAME"" FROM ""QRTZ_TRIGGERS"";";

        internal const string StoreTaskReferencedJobs = @"INSERT INTO ""TempNameTable""
SELECT ""job_id"" FROM ""Tasks"";";

        internal const string DeleteUnreferencedJobs = @"DELETE
FROM ""QRTZ_JOB_DETAILS"" q
WHERE
    q.""JOB_CLASS_NAME"" = 'OBROVIK.Manager.Task.Scheduler.TaskJob, OBROVIK.Manager.Task'
    AND NOT EXISTS
    (
        SELECT FIRST 1 1
        FROM ""TempNameTable"" t
        WHERE t.""name"" = q.""JOB_NAME""
    );";

        #endregion
        #region DELETE TASKS

        internal const string DeleteFinishedPersistentTasks = @"
        DELETE FROM ""Tasks"" WHERE ""isPersistent"" = 1 AND ""scheduled_time"" is not NULL AND ""start_time"" < @date AND (""status_id"" = 2 OR ""status_id"" = 3)";

        /// <summary>
        /// Matches operations through their task row, so it finds them only while that task still
        /// exists in Tasks.
        /// </summary>
        internal const string DeleteFinishedOperations = @"DELETE FROM ""Operations""
WHERE ""task_id"" IN (
    SELECT ""task_id"" FROM ""Tasks""
    WHERE ""start_time"" < @date AND ""status_id"" IN (2,3,5,7)
);";

        #endregion
        #region DELETE TempTables

        /// <summary>
        /// Relation names come back padded to the column width, so readers of this result have to
        /// trim them.
        /// </summary>
        internal const string SelectTempTableNames = @"select rdb$relation_name
from rdb$relations
where rdb$view_blr is null
and (rdb$system_flag is null or rdb$system_flag = 0)
AND UPPER(rdb$relation_name) SIMILAR TO 'TEMP[0-9][0-9][0-9][0-9][0-9]%';";

        #endregion
    }
}
