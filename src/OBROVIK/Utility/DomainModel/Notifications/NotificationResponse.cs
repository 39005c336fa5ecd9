/*
 * Defines the notification shapes returned to callers and accepted from them. NotificationResponse
 * and its two subclasses build a response from a service-layer notification through their
 * constructors. Each subclass first runs the base copy and then adds the fields of its own
 * category. The header and page responses wrap lists of these responses with a count, while the
 * request classes carry the data for creating, deleting and updating user notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    public class NotificationResponse
    {
        public int Id { get; set; }
        public NotificationCategory Category { get; set; }
        public NotificationImportance Importance { get; set; }

        /// <summary>
        /// Czy powiadomienie zostało przeczytane
        /// </summary>
        public bool Read { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// Temat powiadomienia
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Wiadomość powiadomienia
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Renames service fields on the way out: Timestamp becomes Date, IsReaden becomes Read and
        /// Title becomes Subject. MessageArgs is not copied. A null argument throws
        /// NullReferenceException on the first member access.
        /// </summary>
        public NotificationResponse(Notification n)
        {
            Category = n.Category;
            Date = n.Timestamp;
            Id = n.Id;
            Importance = n.Importance;
            Read = n.IsReaden;
            Subject = n.Title;
            Message = n.Message;
        }
    }

    public class NotificationSystemResponse : NotificationResponse
    {
        public NotificationSystemType Type { get; set; }

        /// <summary>
        /// Numer zadania, w ramach którego utworzono powiadomienie,
        /// jeśli takowe powstało
        /// </summary>
        public int? TaskId { get; set; }

        /// <summary>
        /// The base constructor copies the shared fields first, and only the event type and task
        /// number are added here. The system notification's Uid is therefore not part of the
        /// response.
        /// </summary>
        public NotificationSystemResponse(SystemNotification n) : base(n)
        {
            Type = n.EventType;
            TaskId = n.TaskId;
        }
    }

    public class NotificationUserResponse : NotificationResponse
    {
        /// <summary>
        /// Nazwa autora powiadomienia, jeśli można go zidentyfikować
        /// </summary>
        public string? AuthorName { get; set; }

        /// <summary>
        /// Exposes the creator's login as the author name, and the name stays null when the login
        /// is null. CreatedByUserId is not copied.
        /// </summary>
        public NotificationUserResponse(UserNotification n) : base(n)
        {
            AuthorName = n.CreatedByUserLogin;
        }
    }

    public class HeaderNotificationsResponse
    {
        /// <summary>
        /// Set separately from the list, so it is not derived from the number of items in
        /// Notifications.
        /// </summary>
        public int UnreadCount { get; set; }

        public List<NotificationResponse> Notifications { get; set; }
    }

    public class NotificationsPageResponse
    {
        public int TotalCount { get; set; }

        public IReadOnlyList<NotificationResponse> Notifications { get; set; }
    }

    public class CreateUserNotificationRequest
    {
        /// <summary>
        /// Temat powiadomienia
        /// </summary>
        [Required]
        public string Subject { get; set; }

        /// <summary>
        /// Wiadomość powiadomienia
        /// </summary>
        [Required]
        public string Message { get; set; }

        [Required]
        public NotificationImportance Importance { get; set; }
    }

    public class DeleteUserNotificationRequest
    {
        public int[] NotificationIds { get; set; }
    }

    /// <summary>
    /// Importance and Read are both nullable, so a request can carry either one without the other.
    /// </summary>
    public class UpdateUserNotificationRequest
    {
        /// <summary>
        /// Lista numerów kolejnych powiadomień, dla których
        /// mają zostać wprowadzone zmiany
        /// </summary>
        public int[] NotificationIds { get; set; }

        /// <summary>
        /// Nowa ważność powiadomienia
        /// </summary>
        public NotificationImportance? Importance { get; set; }

        /// <summary>
        /// Flaga wskazująca, czy powiadomienia zostały przeczytane
        /// </summary>
        public bool? Read { get; set; }
    }

    /// <summary>
    /// Declares no members or constructors of its own, so it carries only what the base exception
    /// provides.
    /// </summary>
    public class NotificationNotFoundException : Exception
    {
    }

    public class NotificationNewFeature
    {
        public string Subject { get; set; }
        public string Details { get; set; }
    }
}
