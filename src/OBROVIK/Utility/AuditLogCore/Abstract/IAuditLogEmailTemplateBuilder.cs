/*
 * Contract for an object that produces one audit log email.
 */
using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Abstract
{
    public interface IAuditLogEmailTemplateBuilder
    {
        AuditLogEmail Build();
    }
}
