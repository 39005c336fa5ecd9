/*
 * Contract for per-user notifications. Reads, counts and filtered listings take the user id. Batch
 * changes to reading state, importance and deletion take a read-only collection of notification
 * ids together with that user id. System and user notifications are added through two
 * AddNotification overloads that return an int.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.DataAccess.DbController.Controller;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface INotificationDataAccess
    {
        IReadOnlyCollection<Notification> GetUnreadNotifications(int count, int userId);

        int GetUnreadNotificationsCount(int userId);

        void SetImportance(int userId, IReadOnlyCollection<int> ids, NotificationImportance importance);

        /// <summary>
        /// The flag comes first here, while SetImportance takes the user id first, so argument
        /// order differs between the two.
        /// </summary>
        void SetReading(bool isReaden, int userId, IReadOnlyCollection<int> ids);

        Notification GetNotification(int id, int userId);

        IReadOnlyCollection<SystemNotification> GetSystemNotifications(int userId, NotificationFilter filter);

        IReadOnlyCollection<UserNotification> GetUserNotifications(int userId, NotificationFilter filter);

        void DeleteNotifications(IReadOnlyCollection<int> ids, int userId);

        int AddNotification(SystemNotification notification);

        int AddNotification(UserNotification notification);

        bool DoesSystemNotificationExist(string key);

        /// <summary>
        /// Unlike the other members, this receives an IDbController from the caller along with the
        /// new user's id.
        /// </summary>
        bool AddSystemNotificationsForCreatedUser(IDbController controller, int userId);
    }
}
