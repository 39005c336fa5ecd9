namespace OBROVIK.DataAccess.Data.Polling.Models
{
    /// <summary>
    /// JobSize is stored alongside the job as its own column when jobs are inserted.
    /// </summary>
    public class PollingJob
    {
        /// <summary>
        /// Unique Timestamped ID
        /// </summary>
        public string JobId { get; set; }
        /// <summary>
        /// Polling Job Details
        /// </summary>
        public PollingInterval JobDetails { get; set; }
        /// <summary>
        /// Number of devices contained in this groups
        /// </summary>
        public int JobSize { get; set; }
    }
}
