namespace OBROVIK.DataAccess.Data.AuditLog.Models
{
    /// <summary>
    /// Event outcome description.
    /// </summary>
    public enum Outcome
    {
        /// <summary>
        /// Event type value setting fail.
        /// </summary>
        Fail = 0,

        /// <summary>
        /// Event type value setting success.
        /// </summary>
        Success = 1
    }
}
