/*
 * Declares the notification SQL a database-specific provider must supply: fixed statements as
 * read-only properties, plus two builders that produce list queries from a NotificationFilter,
 * under the IQueryProviderType contract.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace OBROVIK.DataAccess.Data.Notifications.Queries
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string SelectTopNotificationsCount { get; }
        public abstract string SelectNotification { get; }
        public abstract string InserNotification { get; }
        public abstract string InsertInboxNotifications { get; }
        public abstract string InsertSystemNotification { get; }
        public abstract string InsertTaskNotification { get; }
        public abstract string InsertUserNotification { get; }
        public abstract string SelectDoesSystemNotificationExist { get; }
        public abstract string UpdateImportance { get; }
        public abstract string UpdateIsReaden { get; }
        public abstract string DeleteNotification { get; }
        public abstract string SelectTopNotifications { get; }
        public abstract string AddSystemNotificationsForCreatedUser { get; }

        /// <summary>
        /// Unlike the properties, the two builders take the filter, so the text they return can
        /// vary with its sort and search settings.
        /// </summary>
        public abstract string GetSelectSystemNotifications(NotificationFilter filter);

        public abstract string GetSelectUserNotifications(NotificationFilter filter);
    }
}
