/*
 * Turns IDataReader rows into audit-log objects. Each entry point passes a per-row mapper to the
 * generic Convert loop, which reads forward until the reader is exhausted. Columns are looked up
 * by name with GetOrdinal, so a missing column throws IndexOutOfRangeException.
 */
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.Utility.DomainModel.AuditLog;
using System.Data;

namespace OBROVIK.DataAccess.Data.AuditLog.Converter
{
    public class AuditLogConverter
    {
        internal static List<AuditLogInfo> ToAuditLogModels(IDataReader dataReader)
        {
            return Convert(dataReader, ConvertAuditLogModel);
        }

        internal static AuditLogSettings ToAuditLogSettings(IDataReader dataReader)
        {
            // Reads every row but keeps only the first; with no rows it returns default, which is
            // null for a reference type.
            return Convert(dataReader, ConvertAuditLogSettings).FirstOrDefault();
        }

        internal static List<string> ToAuditLogReportEmailRecipients(IDataReader dataReader)
        {
            return Convert(dataReader, ConvertAuditLogReportEmailAddress);
        }

        /// <summary>
        /// Returns an empty list rather than null when the reader has no rows.
        /// </summary>
        private static List<T> Convert<T>(IDataReader dataReader, Func<IDataReader, T> converter)
        {
            List<T> result = new List<T>();

            while (dataReader.Read())
            {
                T data = converter(dataReader);
                result.Add(data);
            }

            return result;
        }

        private static AuditLogSettings ConvertAuditLogSettings(IDataReader dataReader)
        {
            return new AuditLogSettings()
            {
                StoragePeriod = (LogStoragePeriod)dataReader.GetInt32(dataReader.GetOrdinal("storage_period")),
                ExportLogBeforeCleanUp = dataReader.GetBoolean(dataReader.GetOrdinal("export_before_cleanup")),
                RelativeExportPath = dataReader.GetString(dataReader.GetOrdinal("relative_export_path")),
                AuditErrorNotification = dataReader.GetBoolean(dataReader.GetOrdinal("audit_error_notification")),
                ReportNotification = dataReader.GetBoolean(dataReader.GetOrdinal("report_notification"))
            };
        }

        private static AuditLogInfo ConvertAuditLogModel(IDataReader dataReader)
        {
            var data = new AuditLogInfo();
            // description is optional; when it is NULL, the property keeps the initial value
            // AuditLogInfo gives it.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("description")))
            {
                data.description = dataReader.GetString(dataReader.GetOrdinal("description"));
            }

            data.eventType = (EventType)dataReader.GetInt32(dataReader.GetOrdinal("event_type"));
            data.outcome = (Outcome)dataReader.GetInt32(dataReader.GetOrdinal("outcome"));
            data.timeStamp = dataReader.GetDateTime(dataReader.GetOrdinal("timestamp"));
            data.userName = dataReader.GetString(dataReader.GetOrdinal("user_name"));

            return data;
        }

        private static string ConvertAuditLogReportEmailAddress(IDataReader dataReader)
        {
            // A NULL address yields an empty string, so the result keeps one entry per row.
            if (dataReader.IsDBNull(dataReader.GetOrdinal("email_address")))
            {
                return string.Empty;
            }

            return dataReader.GetString(dataReader.GetOrdinal("email_address"));
        }
    }
}
