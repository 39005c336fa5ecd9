/*
 * Removes outdated rows from the application's database tables and drops leftover temporary
 * tables. Each period-based Delete method logs its storage period and passes a fixed DELETE
 * statement to DeleteData. DeleteData turns the period into a UTC cutoff with GetStoragePeriod,
 * binds it as the date parameter through GetDateParameter, and runs the statement on a newly
 * created controller. ClearQuartzJobs collects the job names still referenced by tasks and by
 * triggers into TempNameTable within one transaction, then deletes the TaskJob job details that
 * are not among them. DeleteTempTables reads TEMP-prefixed table names from the Firebird catalog,
 * decodes a timestamp from each name and drops the tables older than one hour.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.AuditLog;

namespace OBROVIK.DataAccess.Data.DataCleaner
{
    public class DataCleanerDataAccess : BaseDataAccess, IDataCleanerDataAccess
    {
        protected ILogger<DataCleanerDataAccess> _logger;

        public DataCleanerDataAccess(ILogger<DataCleanerDataAccess> logger)
        {
            // A null logger fails here at construction, so the methods below can log without
            // checking it.
            _logger = logger ?? throw new ArgumentNullException("logger");
        }

        #region DELETE

        /// <summary>
        /// Deletes Alert data from DB
        /// </summary>
        /// <param name="period">period</param>
        public void DeleteAlerts(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteAlerts(): Storage period = {period.ToString()}");

            // Only completed alerts are removed, so incomplete alerts stay whatever their age. The
            // strict comparison keeps rows stamped exactly at the cutoff.
            const string query = @"
        DELETE FROM ""DeviceAlerts""
        WHERE ""receive_time"" < @date AND ""is_completed"" = 1";

            DeleteData(query, period);
        }



        /// <summary>
        /// Deletes audit log rows from db
        /// </summary>
        /// <param name="period">period</param>
        public void DeleteAuditLogs(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteAuditLogs(): Storage period = {period.ToString()}");

            const string query = @"
        DELETE FROM ""AuditLog""
        WHERE ""timestamp"" < @date";

            DeleteData(query, period);
        }



        /// <summary>
        /// Deletes Counter data from DB
        /// </summary>
        /// <param name="period">period</param>
        public void DeleteCounters(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteCounters(): Storage period = {period.ToString()}");

            const string query = @"
        DELETE FROM ""DeviceCounter""
        WHERE ""added_time"" < @date";

            DeleteData(query, period);
        }



        /// <summary>
        /// Deletes Notifications from DB
        /// </summary>
        /// <param name="period">period</param>
        public void DeleteNotifications(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteNotifications(): Storage period = {period.ToString()}");

            const string query = @"
        DELETE FROM ""Notifications""
        WHERE ""timestamp"" < @date";

            DeleteData(query, period);
        }


        /// <summary>
        /// Deletes Reports from DB
        /// </summary>
        /// <param name="period">period</param>
        public void DeleteReports(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteReports(): Storage period = {period.ToString()}");

            const string query = @"
        DELETE FROM ""Reports""
        WHERE ""generated_time"" < @date";

            DeleteData(query, period);
        }



        /// <summary>
        /// Deletes Toner data from DB
        /// </summary>
        /// <param name="period">period</param>
        public void DeleteToners(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteToners(): Storage period = {period.ToString()}");

            const string query = @"
        DELETE FROM ""DeviceToners""
        WHERE ""added_time"" < @date";

            DeleteData(query, period);
        }

        /// <summary>
        /// Deletes unreferenced jobs from QRTZ_JOB_DETAILS table
        /// </summary>
        public void ClearQuartzJobs()
        {
            _logger.LogDebug("ClearQuartzJobs(): Started");

            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // All three statements run in one transaction and are committed together; if any
                // of them throws, Commit is not reached.
                controller.BeginTransaction();
                // Both inserts must run before the delete, because any name missing from
                // TempNameTable when the delete runs marks its job as unreferenced.
                controller.ExecuteNonQuery(
                    @"INSERT INTO ""TempNameTable""
SELECT ""job_id"" FROM ""Tasks"";");

                controller.ExecuteNonQuery(
                    @"INSERT INTO ""TempNameTable""
SELECT ""JOB_NAME"" FROM ""QRTZ_TRIGGERS"";");

                // Only job details of the TaskJob class are candidates, and jobs of other classes
                // are kept whatever references them. FIRST 1 lets the NOT EXISTS check stop at the
                // first matching name.
                int changes = controller.ExecuteNonQuery(@"DELETE
FROM ""QRTZ_JOB_DETAILS"" q
WHERE
    q.""JOB_CLASS_NAME"" = 'OBROVIK.Manager.Task.Scheduler.TaskJob, OBROVIK.Manager.Task'
    AND NOT EXISTS
    (
        SELECT FIRST 1 1
        FROM ""TempNameTable"" t
        WHERE t.""name"" = q.""JOB_NAME""
    );");

                controller.Commit();

                _logger.LogDebug($"ClearQuartzJobs(): Deleted {changes} Quartz jobs");
            }
        }
        #endregion
        #region DELETE TASKS

        /// <summary>
        /// Deletes finished persistent tasks from DB.
        /// </summary>
        /// <param name="period">period</param>
        public void DeleteFinishedTasks(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteFinishedTasks(): Storage period = {period.ToString()}");

            // A task is deleted only when it is persistent, has a scheduled time, started before
            // the cutoff and has status 2 or 3. Rows with a null start_time never satisfy the
            // comparison.
            const string query = @"
        DELETE FROM ""Tasks"" WHERE ""isPersistent"" = 1 AND ""scheduled_time"" is not NULL AND ""start_time"" < @date AND (""status_id"" = 2 OR ""status_id"" = 3)";

            DeleteData(query, period);
        }

        /// <summary>
        /// Deletes Operations from DB.
        /// </summary>
        /// <param name="period">period</param>
        public void DeleteFinishedOperations(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteFinishedOperations(): Storage period = {period.ToString()}");

            // Operations are found through their task rows, so once DeleteFinishedTasks has
            // removed a task, its operations no longer match here. The status set here is wider
            // than the one used for deleting tasks.
            const string query = @"DELETE FROM ""Operations""
WHERE ""task_id"" IN (
    SELECT ""task_id"" FROM ""Tasks""
    WHERE ""start_time"" < @date AND ""status_id"" IN (2,3,5,7)
);";

            DeleteData(query, period);
        }
        #endregion

        /// <summary>
        /// Every period-based delete goes through here, so each query must use a parameter named
        /// date, the only one bound. Returns the row count reported by ExecuteNonQuery.
        /// </summary>
        private int DeleteData(string query, LogStoragePeriod period)
        {
            int changesCount = -1;

            // The cutoff is computed once, so the time written to the log is the same value that
            // was bound to the query.
            DateTime time = GetStoragePeriod(period);

            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = GetDateParameter(time, controller);

                changesCount = controller.ExecuteNonQuery(query, parameters);
            }



            _logger.LogDebug($"DeleteData(): Deleted {changesCount} outdated rows since {time.ToString()}");

            return changesCount;
        }

        /// <summary>
        /// Subtracts the period from the current UTC time. For example, TwoMonths gives
        /// UtcNow.AddMonths(-2), so only rows stamped more than two months ago match the queries.
        /// </summary>
        private DateTime GetStoragePeriod(LogStoragePeriod period)
        {
            switch (period)
            {
                case LogStoragePeriod.OneWeek:
                    return DateTime.UtcNow.AddDays(-7);

                case LogStoragePeriod.OneMonth:
                    return DateTime.UtcNow.AddMonths(-1);

                case LogStoragePeriod.TwoMonths:
                    return DateTime.UtcNow.AddMonths(-2);

                case LogStoragePeriod.ThreeMonths:
                    return DateTime.UtcNow.AddMonths(-3);

                case LogStoragePeriod.TwelveMonths:
                    return DateTime.UtcNow.AddYears(-1);

                // 6 months
                default:
                    return DateTime.UtcNow.AddMonths(-6);
            }
        }

        private IDbDataParameter[] GetDateParameter(DateTime time, IDbController controller)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("date", time)
            };
        }
        #region DELETE TempTables

        /// <summary>
        /// Table deletion logger output may contain false positive if a query uses temp table but is not deleted immediatly.
        /// </summary>
        public void DeleteTempTables()
        {
            // Reader callback handed to controller.Select; it collects the first column of every
            // returned row.
            List<string> RetrieveNames(IDataReader reader)
            {
                var list = new List<string>();

                while (reader.Read())
                {
                    // Trim strips the blank padding of the fixed-width relation name column, so
                    // Substring and DROP TABLE work on the bare name.
                    list.Add(reader.GetString(0).Trim());
                }

                return list;
            }

            TimeSpan tablesDeletedAfter = TimeSpan.FromHours(1);
            DateTime now = DateTime.Now;

            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Lists only user tables: views (non-null view_blr) and system relations are
                // excluded. The pattern requires TEMP followed by at least five digits.
                var tableNames = controller.Select(@"select rdb$relation_name
from rdb$relations
where rdb$view_blr is null
and (rdb$system_flag is null or rdb$system_flag = 0)
AND UPPER(rdb$relation_name) SIMILAR TO 'TEMP[0-9][0-9][0-9][0-9][0-9]%';", RetrieveNames);

                // The characters after "TEMP" are read as a tick count, and the resulting DateTime
                // is compared with local DateTime.Now. A suffix giving a moment 90 minutes ago
                // yields 1.5 h > 1 h and is dropped, while one 30 minutes ago is kept. A suffix
                // with non-digit characters makes long.Parse throw during ToList, before any table
                // is dropped.
                var oldTables = tableNames.Where(n => (now - new DateTime(long.Parse(n.Substring(4))) > tablesDeletedAfter)).ToList();

                _logger.LogDebug($"DeleteTempTables(): found {tableNames.Count} temp tables, {oldTables.Count} of them are old");

                foreach (string tableName in oldTables)
                {
                    _logger.LogDebug($"DeleteTempTables(): Deleting table {tableName}");

                    // Each drop has its own try block, so a failure on one table is logged and the
                    // loop moves on to the next.
                    try
                    {
                        controller.ExecuteNonQuery($@"DROP TABLE ""{tableName}"";");
                    }
                    catch (Exception e)
                    {
                        // table might be still used by some other commands, leave it
                        _logger.LogError(e, $"DeleteTempTables(): unable to delete table {tableName}");
                    }
                }
            }
        }

        #endregion
    }
}
