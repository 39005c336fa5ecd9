namespace OBROVIK.Utility.DomainModel.SystemMonitor
{
    /// <summary>
    /// This is the only operation, so the default value 0 is CheckDiskSpace.
    /// </summary>
    public enum SystemMonitorOperation
    {
        CheckDiskSpace,

        /// <summary>
        /// The system monitor's name for the same operation.
        /// </summary>
        GetDiskSpace = CheckDiskSpace
    }
}
