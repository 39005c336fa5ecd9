namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Importance of a notification; stored as a number.
    /// </summary>
    public enum NotificationImportance
    {
        Low,
        High
    }
}
