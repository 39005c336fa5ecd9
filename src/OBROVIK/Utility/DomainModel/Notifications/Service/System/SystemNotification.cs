namespace OBROVIK.Utility.DomainModel.Notifications.Service.System
{
    public class SystemNotification : Notification
    {
        public NotificationSystemType EventType { get; set; }

        /// <summary>
        /// Numer zadania, w ramach którego utworzono powiadomienie,
        /// jeśli takowe powstało
        /// </summary>
        public int? TaskId { get; set; }

        /// <summary>
        /// Optional identifier, independent of Id and TaskId.
        /// </summary>
        public string? Uid { get; set; }

        /// <summary>
        /// Always tags the notification with the System category.
        /// </summary>
        public SystemNotification() : base(NotificationCategory.System)
        {
        }
    }
}
