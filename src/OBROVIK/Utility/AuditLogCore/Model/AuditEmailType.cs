/*
 * Kinds of audit email; the factory has no builder for Empty.
 */
namespace OBROVIK.Utility.AuditLogCore.Model
{
    public enum AuditEmailType
    {
        Empty,
        DailyReport,
        ErrorNotification
    }
}
