/*
 * Maps notification query rows to typed results: a count, an existence flag, or a full
 * notification. The Category column decides whether a system or a user notification is built.
 * Fields common to both kinds are filled after that, and message arguments are read from a JSON
 * column.
 */
using System;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using Newtonsoft.Json;

namespace OBROVIK.DataAccess.Data.Notification.Converter
{
    internal class NotificationDataConverter
    {
        public static int GetCount(IDataReader reader)
        {
            // Needs the query to give its count under the column alias Count.
            return reader.GetInt32(reader.GetOrdinal("Count"));
        }

        public static bool Exists(IDataReader reader)
        {
            // Only a value of exactly 1 counts as true, so 0, 2 or any other integer gives false.
            return reader.GetInt32(reader.GetOrdinal("Exists")) == 1;
        }

        public static OBROVIK.Utility.DomainModel.Notifications.Service.Notification Notification(IDataReader reader)
        {
            OBROVIK.Utility.DomainModel.Notifications.Service.Notification notification;

            // Read before the switch so that the error for an unknown category can include the
            // row's id.
            int id = reader.GetInt32(reader.GetOrdinal("Id"));
            var category = reader.GetEnum<NotificationCategory>("Category");
            // The category picks the concrete type and fills only the columns that type owns, such
            // as EventType and TaskId for system rows.
            switch (category)
            {
                case NotificationCategory.System:
                    notification = new SystemNotification()
                    {
                        EventType = reader.GetEnum<NotificationSystemType>("EventType"),
                        TaskId = reader.GetIntNullable("TaskId")
                    };
                    break;
                case NotificationCategory.User:
                    notification = new UserNotification()
                    {
                        CreatedByUserId = reader.GetIntNullable("CreatedByUserId"),
                        CreatedByUserLogin = reader.GetStringNullable("CreatedByUserLogin")
                    };
                    break;
                default:
                    // Any category other than System or User stops the mapping with this exception
                    // instead of returning a partial object.
                    throw new InvalidOperationException($"Notification with id = {id} has incorrect category.");
            }

            // These fields belong to both subtypes, so they are set once after the switch,
            // whichever branch ran.
            notification.Id = id;
            notification.Title = reader.GetString(reader.GetOrdinal("Title"));
            notification.Message = reader.GetStringNullable("Message");
            notification.MessageArgs = GetMessageArgs(reader);
            notification.IsReaden = reader.GetBoolean(reader.GetOrdinal("IsReaden"));
            notification.Importance = reader.GetEnum<NotificationImportance>("Importance");
            notification.Timestamp = reader.GetDateTime(reader.GetOrdinal("Timestamp"));

            return notification;
        }

        /// <summary>
        /// Returns null, not an empty array, when MessageArgs is NULL, empty or whitespace.
        /// Otherwise the text must be a JSON array, and "[]" gives an empty array.
        /// </summary>
        private static MessageArg[] GetMessageArgs(IDataReader reader)
        {
            var messageArgsStr = reader.GetStringNullable("MessageArgs");
            if (string.IsNullOrWhiteSpace(messageArgsStr))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<MessageArg[]>(messageArgsStr);
        }
    }
}
