namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Column notifications are sorted by; Timestamp is the default.
    /// </summary>
    public enum NotificationSortColumn
    {
        Timestamp,
        EventType,
        Importance
    }
}
