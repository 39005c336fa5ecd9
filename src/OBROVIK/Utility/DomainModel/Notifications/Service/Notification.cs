/*
 * A service-side notification base type whose category is fixed when it is constructed, plus a
 * generic page that pairs a collection of notifications with a total count.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    public class Notification
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }

        public MessageArg[] MessageArgs { get; set; }

        /// <summary>
        /// Get-only, so the category set by the constructor cannot change afterwards.
        /// </summary>
        public NotificationCategory Category { get; }

        public DateTime Timestamp { get; set; }

        public bool IsReaden { get; set; }

        public NotificationImportance Importance { get; set; }

        public Notification(NotificationCategory category)
        {
            Category = category;
        }
    }

    public class NotificationsPage<T> where T : Notification
    {
        public IReadOnlyCollection<T> Notifications { get; }

        public int TotalCount { get; }

        /// <summary>
        /// Stores both arguments as given, without checking one against the other.
        /// </summary>
        public NotificationsPage(IReadOnlyCollection<T> notifications, 
            int totalCount)
        {
            Notifications = notifications;
            TotalCount = totalCount;
        }
    }
}
