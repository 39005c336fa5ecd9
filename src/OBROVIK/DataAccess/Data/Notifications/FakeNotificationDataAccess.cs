/*
 * Stands in for notification storage without any database. Writes and deletes do nothing, and
 * reads return empty arrays, zero counts or freshly built objects. No state is kept and no
 * argument affects any result, so a notification added here can never be read back.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.Device;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;

namespace OBROVIK.DataAccess.Data.Notifications
{
    public class FakeNotificationDataAccess : INotificationDataAccess
    {
        /// <summary>
        /// All three AddNotification overloads return 0 instead of a new id, so two added
        /// notifications can't be told apart by the value they return.
        /// </summary>
        public int AddNotification(DeviceNotification notification)
        {
            return 0;
        }

        public int AddNotification(SystemNotification notification)
        {
            return 0;
        }

        public int AddNotification(UserNotification notification)
        {
            return 0;
        }

        /// <summary>
        /// Reports success without doing anything with the controller or user id.
        /// </summary>
        public bool AddSystemNotificationsForCreatedUser(IDbController controller, int userId)
        {
            return true;
        }

        /// <summary>
        /// Nothing is removed, and ids that never existed raise no error.
        /// </summary>
        public void DeleteNotifications(IReadOnlyCollection<int> ids, int userId)
        {}

        /// <summary>
        /// Always true, so callers that add a system notification only when its key is absent will
        /// skip adding it.
        /// </summary>
        public bool DoesSystemNotificationExist(string key)
        {
            return true;
        }

        public IReadOnlyCollection<DeviceNotification> GetDeviceNotifications(int userId, NotificationFilter filter)
        {
            return global::System.Array.Empty<DeviceNotification>();
        }

        /// <summary>
        /// Each count method returns 0 and each matching list method returns an empty array, so a
        /// paged view sees zero items and a zero total that agree.
        /// </summary>
        public int GetDeviceNotificationsCount(int userId, NotificationSearchFilter filter)
        {
            return 0;
        }

        /// <summary>
        /// Returns a new Service-category notification for any id and user, never null.
        /// </summary>
        public Notification GetNotification(int id, int userId)
        {
            return new Notification(NotificationCategory.Service);
        }

        /// <summary>
        /// Returns a new NotificationsCounts holding whatever its constructor sets; no
        /// notifications are counted.
        /// </summary>
        public NotificationsCounts GetNotificationsCounts()
        {
            return new NotificationsCounts();
        }

        public IReadOnlyCollection<SystemNotification> GetSystemNotifications(int userId, NotificationFilter filter)
        {
            return global::System.Array.Empty<SystemNotification>();
        }

        public int GetSystemNotificationsCount(int userId, NotificationSearchFilter filter)
        {
            return 0;
        }

        public IReadOnlyCollection<Notification> GetUnreadNotifications(int count, int userId)
        {
            return global::System.Array.Empty<Notification>();
        }

        public int GetUnreadNotificationsCount(int userId)
        {
            return 0;
        }

        public IReadOnlyCollection<UserNotification> GetUserNotifications(int userId, NotificationFilter filter)
        {
            return global::System.Array.Empty<UserNotification>();
        }

        public int GetUserNotificationsCount(int userId, NotificationSearchFilter filter)
        {
            return 0;
        }

        /// <summary>
        /// SetImportance and SetReading change nothing, so GetUnreadNotificationsCount stays 0 no
        /// matter what is marked as read.
        /// </summary>
        public void SetImportance(int userId, IReadOnlyCollection<int> ids, NotificationImportance importance)
        {}

        public void SetReading(bool isReaden, int userId, IReadOnlyCollection<int> ids)
        {}
    }
}
