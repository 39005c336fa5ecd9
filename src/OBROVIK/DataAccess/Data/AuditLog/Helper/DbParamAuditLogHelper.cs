/*
 * Builds the IDbDataParameter sets for the audit log statements, creating each one through the
 * caller's controller; the names carry no @ and match the placeholders used by both the SQL Server
 * and the Firebird query texts.
 */
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.Utility.DomainModel.AuditLog;

namespace OBROVIK.DataAccess.Data.AuditLog.Helper
{
    public class DbParamAuditLogHelper
    {
        /// <summary>
        /// Returns a List rather than an array, so AuditLogDataAccess calls ToArray before
        /// executing.
        /// </summary>
        internal static List<IDbDataParameter> GetInsertParameters(IDbController ctr, AuditLogInfo info)
        {
            return new List<IDbDataParameter>
            {
                ctr.CreateParameter("type", info.eventType),
                ctr.CreateParameter("outcome", info.outcome),
                ctr.CreateParameter("user", info.userName),
                ctr.CreateParameter("description", info.description),
                ctr.CreateParameter("timestamp", info.timeStamp)
            };
        }


        internal static IDbDataParameter[] GetSelectParameters(IDbController ctr, DateTime timeSpan)
        {
            return new[]
            {
                ctr.CreateParameter("dateParam", timeSpan)
             };
        }

        /// <summary>
        /// left and right become the inclusive BETWEEN bounds.
        /// </summary>
        internal static IDbDataParameter[] GetSelectParameters(IDbController ctr, DateTime left, DateTime right)
        {
            return new[]
            {
                ctr.CreateParameter("left", left),
                ctr.CreateParameter("right", right)
             };
        }
        /// <summary>
        /// Builds four values only; relative_export_path, which the settings select reads, has no
        /// parameter here.
        /// </summary>
        internal static IDbDataParameter[] GetUpdateParameters(IDbController ctr, AuditLogSettings auditLogSettings)
        {
            return new[]
            {
                ctr.CreateParameter("storagePeriod", auditLogSettings.StoragePeriod),
                ctr.CreateParameter("exportLog", auditLogSettings.ExportLogBeforeCleanUp),
                ctr.CreateParameter("errorNotification", auditLogSettings.AuditErrorNotification),
                ctr.CreateParameter("reportNotification", auditLogSettings.ReportNotification)
             };
        }
    }
}
