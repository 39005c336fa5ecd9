using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IAuditLogDataAccess
    {
        /// <summary>
        /// Returns audit logs by a single time bound; which side of the bound is kept is up to the
        /// implementation.
        /// </summary>
        List<AuditLogInfo> GetAuditLogs(DateTime timeSpan);

        // Get audit logs between left and right values of time.
        List<AuditLogInfo> GetAuditLogs(DateTime left, DateTime right);

        /// <summary>
        /// Reads the stored audit log settings.
        /// </summary>
        AuditLogSettings GetAuditSettings();

        /// <summary>
        /// Inserts audit logs to the database.
        /// </summary>
        /// <param name="logs">The logs.</param>
        /// <returns>int: i-th order index of in logs that was not inserted to the database.</returns>
        int InsertAuditLogs(List<AuditLogInfo> logs);

        /// <summary>
        /// Deletes the audit logs.
        /// </summary>
        /// <param name="timeSpan">All audit logs older then timeSpan will be deleted regardless of IsEnabled value.</param>
        /// <returns>Indicator.</returns>
        bool DeleteAuditLogs(DateTime timeSpan);

        /// <summary>
        /// Returns true when the settings were stored.
        /// </summary>
        bool UpdateAuditLogSettings(AuditLogSettings settings);

        /// <summary>
        /// Returns email settings from a cache rather than a fresh read.
        /// </summary>
        EmailSettings GetCachedEmailSettings();
    }
}
