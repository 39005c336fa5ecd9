/*
 * Contract for opening a per-user audit log session or writing a single event directly for a user.
 */
using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Factory.Abstract
{
    public interface IAuditLogManager
    {
        AuditLogSession CreateAuditLogSession(string user);

        void WriteEvent(string user, AuditEventType type, AuditOutcome outcome, params string[] args);
    }
}
