/*
 * Holds the resolved subject, body and HTML flag of an audit email.
 */
namespace OBROVIK.Utility.AuditLogCore.Model
{
    public class AuditLogEmail
    {
        public bool IsBodyHtml { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }
}
