/*
 * Contract for sending an audit email of a given type to recipients, either with a stream or with
 * explicit SMTP settings.
 */
using System.IO;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Utility.AuditLogCore.Abstract
{
    public interface IAuditEmailSender
    {
        void Send(Stream file, AuditEmailType type, string[] recipients);

        void Send(AuditEmailType type, string[] recipients, SmtpServerSettings smtpSetting);
    }
}
