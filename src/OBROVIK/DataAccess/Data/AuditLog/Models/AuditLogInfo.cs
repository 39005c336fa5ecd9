/*
 * Plain data holder for one audit log row: each lowercase property only reads or writes its
 * backing field, with no checks. DbParamAuditLogHelper copies these five values into the insert
 * parameters.
 */
namespace OBROVIK.DataAccess.Data.AuditLog.Models
{
    public class AuditLogInfo
    {
        private EventType _eventType;
        private Outcome _outcome;
        /// <summary>
        /// Stored in the timestamp column, which the select, range and delete queries filter on.
        /// </summary>
        private DateTime _timeStamp;
        private string _userName;
        private string _description;

        public EventType eventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        public Outcome outcome
        {
            get { return _outcome; }
            set { _outcome = value; }
        }

        public DateTime timeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

    }
}
