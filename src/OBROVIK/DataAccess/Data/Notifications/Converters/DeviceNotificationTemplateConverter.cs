/*
 * Maps single rows from the template queries to domain objects. Each static method reads columns
 * by the aliases those queries give, so renaming an alias in the SQL breaks the matching method.
 */
using System;
using System.Data;
using System.Text;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Notifications.Service.Device;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.DataAccess.Data.Notifications.Converters
{
    class DeviceNotificationTemplateConverter
    {
        /// <summary>
        /// Expects the SelectTemplates columns, including IsPredefined, which the paged queries do
        /// not return; SourceType is cast from the template_trgt integer.
        /// </summary>
        public static DeviceNotificationTemplateListItem GetTemplates(IDataReader reader)
        {
            return new DeviceNotificationTemplateListItem
            {
                Id = reader.GetInt32(reader.GetOrdinal("Id")),
                Name = reader.GetString(reader.GetOrdinal("Name")),
                IsEnabled = reader.GetBoolean(reader.GetOrdinal("IsEnabled")),
                IsSentToInbox = reader.GetBoolean(reader.GetOrdinal("IsSentToInbox")),
                RecipientsCount = reader.GetInt32(reader.GetOrdinal("RecipientsCount")),
                TargetsCount = reader.GetInt32(reader.GetOrdinal("TargetsCount")),
                SourceType = (Utility.DomainModel.Notifications.Service.Device.Enum.SourceType)reader.GetInt32(reader.GetOrdinal("SourceType")),
                IsPredefined = reader.GetBoolean(reader.GetOrdinal("IsPredefined"))
            };
        }

        /// <summary>
        /// DeviceProperties is optional: a NULL column gives a null array, and otherwise its JSON
        /// text is parsed as int[].
        /// </summary>
        public static DeviceNotificationTemplate GetTemplate(IDataReader reader)
        {
            return new DeviceNotificationTemplate
            {
                Id = reader.GetInt32(reader.GetOrdinal("Id")),
                Name = reader.GetString(reader.GetOrdinal("Name")),
                IsSentToInbox = reader.GetBoolean(reader.GetOrdinal("IsSentToInbox")),
                CreateTime = reader.GetDateTime(reader.GetOrdinal("CreateTime")),
                SourceType = (Utility.DomainModel.Notifications.Service.Device.Enum.SourceType)reader.GetInt32(reader.GetOrdinal("SourceType")),
                DeviceProperties = reader.IsDBNull(reader.GetOrdinal("DeviceProperties")) ? null : JsonHelpers.CreateFromJsonString<int[]>(reader.GetString(reader.GetOrdinal("DeviceProperties")))
            };
        }
        public static DeviceNotificationTask GetTasks(IDataReader reader)
        {
            string definition = reader.GetString(reader.GetOrdinal("Definition"));
            // The stored JSON definition is parsed as a ScheduleTaskRequest, and only its
            // TriggerDefinition is kept on the task.
            ScheduleTaskRequest request = JsonHelpers.CreateFromJsonString<ScheduleTaskRequest>(definition);
            TriggerDefinition trigger = request.TriggerDefinition;

            return new DeviceNotificationTask
            {
                Id = reader.GetInt32(reader.GetOrdinal("TaskId")),
                IsEnabled = reader.GetBoolean(reader.GetOrdinal("IsEnabled")),
                Trigger = trigger
            };

        }
        public static string GetEmailRecipients(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("Recipient"));
        }
        public static string GetDeviceTargets(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("Target"));
        }
        /// <summary>
        /// View targets are stored as integers and turned into strings, so callers get the same
        /// string type as from GetDeviceTargets.
        /// </summary>
        public static string GetViewTargets(IDataReader reader)
        {
            return reader.GetInt32(reader.GetOrdinal("Target")).ToString();
        }
        /// <summary>
        /// Reads the single column returned by SelectTemplateCreateTime.
        /// </summary>
        public static DateTime GetCreateTime(IDataReader reader)
        {
            return reader.GetDateTime(reader.GetOrdinal("CreateTime"));
        }

    }
}
