/*
 * Holds the notifications service type name and relative route segments for its endpoints; the
 * details route is a template that keeps an {id} placeholder.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public static class NotificationsRoutes
    {
        public const string Type = "notifications-service";
        public const string GetHeaderNotifications = "header";
        public const string GetUserNotifications = "notifications";
        public const string GetUserNotificationDetails = "notifications/{id}";
        public const string CreateUserNotification = "notifications/create";
        public const string DeleteUserNotification = "notifications/delete";
        public const string BuildMessage = "notification-message/build";
    }
}
