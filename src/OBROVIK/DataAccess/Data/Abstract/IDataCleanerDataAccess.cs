/*
 * Declares the cleanup operations: eight deletions driven by a LogStoragePeriod, covering toners,
 * counters, alerts, reports, notifications, audit logs, finished tasks and finished operations.
 * Clearing Quartz jobs and temporary tables takes no period.
 */
using OBROVIK.Utility.DomainModel.AuditLog;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IDataCleanerDataAccess
    {
        void DeleteToners(LogStoragePeriod period);

        void DeleteCounters(LogStoragePeriod period);

        void DeleteAlerts(LogStoragePeriod period);

        void DeleteReports(LogStoragePeriod period);

        void DeleteNotifications(LogStoragePeriod period);

        void DeleteAuditLogs(LogStoragePeriod period);

        void ClearQuartzJobs();

        void DeleteFinishedTasks(LogStoragePeriod period);

        void DeleteFinishedOperations(LogStoragePeriod period);
        void DeleteTempTables();
    }
}
