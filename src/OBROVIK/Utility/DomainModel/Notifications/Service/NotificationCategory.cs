namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Source of a notification; stored as a number.
    /// </summary>
    public enum NotificationCategory
    {
        System,
        User,
        Device,
        Service,
        SYSTEM = System,
        USER = User
    }
}
