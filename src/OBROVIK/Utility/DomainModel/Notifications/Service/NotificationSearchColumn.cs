namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Column a notification search looks in; All searches title and message.
    /// </summary>
    public enum NotificationSearchColumn
    {
        All,
        Id,
        Category,
        Importance,
        Source,
        IsReaden,
        EventType,
        SubEventType,
        Message,
        Title,
        SerialNumber,
        ModelName,
        CreatedByUserLogin
    }
}
