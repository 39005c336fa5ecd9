/*
 * Supplies the Firebird texts for every audit log query by returning the matching QueriesFirebird
 * constant from each QueryProvider property, so AuditLogDataAccess makes the same calls on either
 * database.
 */
namespace OBROVIK.DataAccess.Data.AuditLog.Query
{
    public class FirebirdQueryProvider : QueryProvider, DbController.Abstract.IFirebirdQueryProviderType
    {
        public override string _getAllAuditLogs
        {
            get
            {
                return QueriesFirebird.SelectAuditLogs;
            }
        }

        public override string _deleteAuditLogs
        {
            get
            {
                return QueriesFirebird.DeleteAuditLogs;
            }
        }

        public override string _getAuditSettings
        {
            get
            {
                return QueriesFirebird.SelectAuditSettings;
            }
        }

        public override string _insertAuditLog
        {
            get
            {
                return QueriesFirebird.InsertAuditLog;
            }
        }

        public override string _updateAuditSettings
        {
            get
            {
                return QueriesFirebird.UpdateAuditLogSettings;
            }
        }
        /// <summary>
        /// Uses FIRST 1 where the SQL Server version uses TOP 1; both look up one Configuration
        /// value by key.
        /// </summary>
        public override string SelectValue
        {
            get
            {
                return QueriesFirebird.SelectValue;
            }
        }

        public override string SelectAdminEmail => QueriesFirebird.SelectAdminEmail;
        /// <summary>
        /// Maps the range property to the BETWEEN query, whose bounds are inclusive.
        /// </summary>
        public override string _getAllAuditLogsByTimeRange => QueriesFirebird.SelectAuditLogsBetween;
    }
}
