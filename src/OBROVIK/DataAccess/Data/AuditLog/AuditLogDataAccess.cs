/*
 * Reads and writes audit log rows, the audit settings row and the cached email settings through
 * IDbController. The constructor picks a QueryProvider once. Each public method then opens its own
 * controller in a using block, builds parameters with DbParamAuditLogHelper, runs the provider's
 * SQL and maps the results with AuditLogConverter. The only state the methods share is the
 * provider and the configuration key, so they can be called in any order.
 */
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.AuditLog.Converter;
using OBROVIK.DataAccess.Data.AuditLog.Helper;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.DataAccess.Data.AuditLog.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.Data.AuditLog
{
    public class AuditLogDataAccess : BaseDataAccess, Abstract.IAuditLogDataAccess
    {
        /// <summary>
        /// Set once in the constructor from Settings, given both the MsSql and Firebird provider
        /// types; every query text below is read from it.
        /// </summary>
        private QueryProvider queryProvider;
        /// <summary>
        /// Key of the Configuration row whose value holds the SMTP settings as JSON.
        /// </summary>
        private readonly string smtpConfigKey = "smtpServerSettings";
        public AuditLogDataAccess()
        {
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public AuditLogSettings GetAuditSettings()
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return ctr.Select(queryProvider._getAuditSettings, AuditLogConverter.ToAuditLogSettings);
            }
        }

        public List<AuditLogInfo> GetAuditLogs(DateTime timeSpan)
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamAuditLogHelper.GetSelectParameters(ctr, timeSpan);
                return ctr.Select(queryProvider._getAllAuditLogs, parameters, AuditLogConverter.ToAuditLogModels);
            }
        }

        /// <summary>
        /// Both bounds are inclusive because the queries use BETWEEN; a left later than right
        /// matches no rows.
        /// </summary>
        public List<AuditLogInfo> GetAuditLogs(DateTime left, DateTime right)
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamAuditLogHelper.GetSelectParameters(ctr, left, right);
                return ctr.Select(queryProvider._getAllAuditLogsByTimeRange, parameters, AuditLogConverter.ToAuditLogModels);
            }
        }

        /// <summary>
        /// Runs one insert per log on a single controller and counts executed statements, not
        /// affected rows. An empty list returns 0 and a complete run returns logs.Count. An
        /// exception on any log propagates, and no count is returned.
        /// </summary>
        public int InsertAuditLogs(List<AuditLogInfo> logs)
        {
            var count = 0;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                foreach (AuditLogInfo log in logs)
                {
                    var parameters = DbParamAuditLogHelper.GetInsertParameters(ctr, log).ToArray();
                    ctr.ExecuteNonQuery(queryProvider._insertAuditLog, parameters);
                    count++;
                }


            }
            return count;
        }

        /// <summary>
        /// Deletes rows at or before timeSpan and returns true only when at least one row was
        /// removed, so false means nothing matched.
        /// </summary>
        public bool DeleteAuditLogs(DateTime timeSpan)
        {
            int rows = -1;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamAuditLogHelper.GetSelectParameters(ctr, timeSpan);
                rows = ctr.ExecuteNonQuery(queryProvider._deleteAuditLogs, parameters);
            }
            return rows > 0;
        }

        /// <summary>
        /// The query changes only the row with audit_log_settings_id 1, so false means that row was
        /// not found; relative_export_path is not written here.
        /// </summary>
        public bool UpdateAuditLogSettings(AuditLogSettings settings)
        {
            int rows = 0;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamAuditLogHelper.GetUpdateParameters(ctr, settings);
                rows = ctr.ExecuteNonQuery(queryProvider._updateAuditSettings, parameters);
            }
            return rows > 0;
        }
        public EmailSettings GetCachedEmailSettings()
        {
            EmailSettings setting = null;
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Convert.ToString turns a null or DBNull result into an empty string, which the
                // check below treats as no settings, and the method returns null.
                var smtpServerSettings = Convert.ToString(ctr.ExecuteScalar(queryProvider.SelectValue, ctr.CreateParameter("key", smtpConfigKey)));
                if (!string.IsNullOrEmpty(smtpServerSettings))
                {
                    setting = new EmailSettings();
                    setting.CachedEmailSettings = new CachedEmailSettings();
                    setting.CachedEmailSettings.SmtpServerSettings = new SmtpServerSettings();
                    setting.CachedEmailSettings.SmtpServerSettings = JsonConvert.DeserializeObject<SmtpServerSettings>(smtpServerSettings);
                    // GetAdminEmails opens a second controller while this one is still open.
                    setting.CachedEmailSettings.AdminEmailAddress = GetAdminEmails();
                }

                return setting;
            }
        }
        private List<string> GetAdminEmails()
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return ctr.Select(queryProvider.SelectAdminEmail, AuditLogConverter.ToAuditLogReportEmailRecipients);

            }
        }

    }
}
