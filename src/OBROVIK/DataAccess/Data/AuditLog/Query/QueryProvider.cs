/*
 * Declares the audit log SQL texts that each database provider must supply; AuditLogDataAccess
 * reads every statement through these properties, not from the constants directly.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.AuditLog.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string _getAllAuditLogs { get; }
        public abstract string _getAllAuditLogsByTimeRange { get; }
        public abstract string _deleteAuditLogs { get; }
        public abstract string _getAuditSettings { get; }
        public abstract string _insertAuditLog { get; }
        public abstract string _updateAuditSettings { get; }

        public abstract string SelectValue { get; }

        public abstract string SelectAdminEmail { get; }
    }
}
