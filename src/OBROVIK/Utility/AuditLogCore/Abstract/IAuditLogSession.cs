/*
 * Contract for a session that accepts audit event writes and a flush.
 */
using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Abstract
{
    public interface IAuditLogSession
    {
        void Write(AuditEventType type, AuditOutcome outcome, params string[] args);

        void Flush();
    }
}
