/*
 * Maps notification query rows onto domain objects. Each method reads from the row the reader is
 * already positioned on, except GetDeviceNotificationTemplateNames, which drives the reader
 * through all rows itself. The column names match the aliases used in the notification queries,
 * such as Id, Category and MessageArgs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.DataAccess.DbController.Extensions;

namespace OBROVIK.DataAccess.Data.Notifications.Converters
{
    internal class NotificationConverter
    {

        private static MessageArg[] GetMessageArgs(IDataReader reader)
        {
            // A null, empty or whitespace-only column yields null instead of an empty array.
            // Anything else must be a JSON array of MessageArg, or deserialization throws.
            string jsonMessageArgs = reader.GetStringNullable("MessageArgs");
            if (string.IsNullOrWhiteSpace(jsonMessageArgs))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<MessageArg[]>(jsonMessageArgs);
        }

        public static int GetCount(IDataReader reader)
        {
            return reader.GetInt32(reader.GetOrdinal("Count"));
        }

        public static bool GetExists(IDataReader reader)
        {
            // Only the value 1 counts as true; SelectDoesSystemNotificationExist clamps its count
            // to at most 1 for this comparison.
            return reader.GetInt32(reader.GetOrdinal("Exists")) == 1;
        }

        public static Notification GetNotification(IDataReader reader)
        {
            Notification notif;
            int id = reader.GetInt32(reader.GetOrdinal("Id"));
            NotificationCategory category = reader.GetEnum<NotificationCategory>("Category");
            // Category chooses the subtype and its extra columns: SYSTEM reads EventType and
            // TaskId, and USER reads the creator's id and login. Any other value throws, with the
            // row's id in the message.
            switch (category)
            {
                case NotificationCategory.SYSTEM:
                    notif = new SystemNotification()
                    {
                        EventType = reader.GetEnum<NotificationSystemType>("EventType"),
                        TaskId = reader.GetIntNullable("TaskId")
                    };
                    break;
                case NotificationCategory.USER:
                    notif = new UserNotification()
                    {
                        CreatedByUserId = reader.GetIntNullable("CreatedByUserId"),
                        CreatedByUserLogin = reader.GetStringNullable("CreatedByUserLogin"),
                    };
                    break;
                default:
                    throw new InvalidOperationException($"Notification with id = {id} has incorrect category.");
            }

            // The shared fields are filled after the switch, so both subtypes get them the same
            // way.
            notif.Id = id;
            notif.Title = reader.GetString(reader.GetOrdinal("Title"));
            notif.Message = reader.GetStringNullable("Message");
            notif.MessageArgs = GetMessageArgs(reader);
            notif.IsReaden = reader.GetBoolean(reader.GetOrdinal("IsReaden"));
            notif.Importance = reader.GetEnum<NotificationImportance>("Importance");
            notif.Timestamp = reader.GetDateTime(reader.GetOrdinal("Timestamp"));

            return notif;
        }

        /// <summary>
        /// Reads every row into template names keyed by the template identifier.
        /// </summary>
        public static IDictionary<int, string> GetDeviceNotificationTemplateNames(IDataReader reader)
        {
            var names = new Dictionary<int, string>();

            while (reader.Read())
            {
                // A repeated template id overwrites the earlier name, so the last row wins.
                // Convert.ToInt32 accepts whatever numeric type the column has.
                names[Convert.ToInt32(reader["device_notification_template_id"])] = reader.GetStringNullable("name");
            }

            return names;
        }
    }
}
