namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Event that raised a system notification; stored as a number.
    /// </summary>
    public enum NotificationSystemType
    {
        TaskFinished,
        DiskSpaceLow,
        LowDiskSpace = DiskSpaceLow
    }
}
