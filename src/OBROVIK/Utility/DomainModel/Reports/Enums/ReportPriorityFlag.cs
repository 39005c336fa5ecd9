namespace OBROVIK.Utility.DomainModel.Reports.Enums
{
    /// <summary>
    /// Values run 0 to 3 from None up, so in this enum a larger number means higher priority, the
    /// reverse of PollingPriority.
    /// </summary>
    public enum ReportPriorityFlag
    {
        /// <summary>
        /// Indicates none priority report
        /// </summary>
        None,

        /// <summary>
        /// Indicates low priority report
        /// </summary>
        Low,

        /// <summary>
        /// Indicates medium priority report
        /// </summary>
        Medium,

        /// <summary>
        /// Indicates high priority report
        /// </summary>
        High
    }
}
