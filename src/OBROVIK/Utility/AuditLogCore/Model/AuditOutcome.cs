/*
 * Audit result; Failed and Failure are aliases equal to Fail (0).
 */
namespace OBROVIK.Utility.AuditLogCore.Model
{
    public enum AuditOutcome
    {
        Fail = 0,
        Success = 1,
        Failed = Fail,
        Failure = Fail,
    }
}
