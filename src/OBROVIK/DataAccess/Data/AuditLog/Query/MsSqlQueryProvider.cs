/*
 * Supplies the SQL Server texts for every audit log query by returning the matching Queries
 * constant from each QueryProvider property; it mirrors the Firebird provider member for member.
 */
namespace OBROVIK.DataAccess.Data.AuditLog.Query
{
    public class MsSqlQueryProvider : QueryProvider, DbController.Abstract.IMsSqlQueryProviderType
    {
        public override string _getAllAuditLogs
        {
            get
            {
                return Queries.SelectAuditLogs;
            }
        }

        public override string _deleteAuditLogs
        {
            get
            {
                return Queries.DeleteAuditLogs;
            }
        }

        public override string _getAuditSettings
        {
            get
            {
                return Queries.SelectAuditSettings;
            }
        }

        public override string _insertAuditLog
        {
            get
            {
                return Queries.InsertAuditLog;
            }
        }

        public override string _updateAuditSettings
        {
            get
            {
                return Queries.UpdateAuditLogSettings;
            }
        }
        /// <summary>
        /// Returns at most one value because the query uses TOP 1 on the Configuration table.
        /// </summary>
        public override string SelectValue
        {
            get
            {
                return Queries.SelectValue;
            }
        }

        public override string SelectAdminEmail => Queries.SelectAdminEmail;

        /// <summary>
        /// The parameters for this query come from the two-argument GetSelectParameters, which
        /// binds left and right.
        /// </summary>
        public override string _getAllAuditLogsByTimeRange => Queries.SelectAuditLogsBetween;
    }
}
