/*
 * Creates audit log sessions whose dependencies come from the IoC container, and writes a single
 * event through a short-lived session.
 */
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.AuditLogCore.Factory
{
    public class AuditLogManager : IAuditLogManager
    {
        /// <summary>
        /// Resolves the dependencies from the container on each call; the caller owns the returned
        /// session and must flush or dispose it for its entries to be saved.
        /// </summary>
        public AuditLogSession CreateAuditLogSession(string user)
        {
            var dataAccess = IoC.Instance().Get<IAuditLogDataAccess>();
            var logger = IoC.Instance().Get<ILogger<AuditLogSession>>();
            var emailSender = IoC.Instance().Get<IAuditEmailSender>();
            return new AuditLogSession(user, dataAccess, logger, emailSender);
        }

        public void WriteEvent(string user, AuditEventType type, AuditOutcome outcome, params string[] args)
        {
            // Disposing the session flushes the single entry to the database at once; a failed
            // insert is logged, and possibly emailed, inside Dispose instead of being thrown here.
            using (var session = this.CreateAuditLogSession(user))
            {
                session.Write(type, outcome, args);
            }
        }
    }
}
