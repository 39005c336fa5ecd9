/*
 * One queued audit event before it is converted to the database model; AuditLogSession.Write sets
 * its Timestamp in UTC.
 */
using System;

namespace OBROVIK.Utility.AuditLogCore.Model
{
    public class AuditLogEntry
    {
        public AuditEventType Type { get; set; }
        public AuditOutcome Outcome { get; set; }
        public DateTime Timestamp { get; set; }
        public string Description { set; get; }

        public AuditLogEntry() { }

        /// <summary>
        /// Leaves Timestamp at its default value and Description null.
        /// </summary>
        public AuditLogEntry(AuditEventType type, AuditOutcome outcome)
        {
            this.Type = type;
            this.Outcome = outcome;
        }
    }
}
