/*
 * Maps the results of device settings and message board queries to strings, flags and lists. Each
 * method takes a reader positioned before the first row and consumes it. The two settings readers
 * use only the first row, the message board flag keeps the last row, and the list readers build
 * one item per row. Columns that may be null go through the GetStringNullable, GetBooleanNullable
 * and GetEnum extensions; the reader's typed getters are used for columns expected to hold a
 * value.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace OBROVIK.DataAccess.Data.DeviceSettings.Helpers
{
    class DeviceSettingsConvertor
    {
        internal static string DeviceSettingsValuesFrom(IDataReader dataReader)
        {
            // Only the first row is used. Null means the query returned no row, which callers can
            // tell apart from an empty settings string.
            if (dataReader.Read())
                return dataReader.GetString(dataReader.GetOrdinal("values"));

            return null;
        }

        internal static string AdvancedDeviceSettingsValuesFrom(IDataReader dataReader)
        {
            // Follows the same first-row rule as DeviceSettingsValuesFrom, but reads
            // advanced_values.
            if (dataReader.Read())
                return dataReader.GetString(dataReader.GetOrdinal("advanced_values"));

            return null;
        }
        
        internal static List<DeviceSettingsPropertiesInformation> DeviceInformationValuesFrom(IDataReader dataReader)
        {
            // When no rows match, the result is an empty list, not null.
            var deviceInfo = new List<DeviceSettingsPropertiesInformation>();

            while (dataReader.Read())
            {
                // device_id is read with GetString, so it must hold a value, while the other text
                // columns may be null. The two flags become false when their column is null.
                var deviceSettingsPropertiesInformation = new DeviceSettingsPropertiesInformation
                {
                    DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                    ModelName = dataReader.GetStringNullable("model_name"),
                    BaseModelName = dataReader.GetStringNullable("base_model_name"),
                    FaxFirmware1 = dataReader.GetStringNullable("fax_firmware_port1"),
                    FaxFirmware2 = dataReader.GetStringNullable("fax_firmware_port2"),
                    ColorFirmware1 = dataReader.GetStringNullable("color1_firmware"),
                    ColorFirmware2 = dataReader.GetStringNullable("color2_firmware"),
                    IsScanExtensionActivated = dataReader.GetBooleanNullable("is_scan_extension_activated") ?? false,
                    IsPdfSearchable = dataReader.GetBooleanNullable("is_pdf_searchable") ?? false
                };
                deviceInfo.Add(deviceSettingsPropertiesInformation);
            }

            return deviceInfo;
        }

        internal static bool? DeviceMessageBoardFrom(IDataReader dataReader)
        {
            bool? isDeviceMessageBoardEnabled = default(bool?);
            // Unlike the first-row readers above, every row is read and the last enabled value
            // wins. No rows, or a null column, give null.
            while (dataReader.Read())
            {
                var enabled = dataReader.GetBooleanNullable("enabled");
                isDeviceMessageBoardEnabled = enabled;
            }
            return isDeviceMessageBoardEnabled;
        }

        internal static IEnumerable<MessageBoardItem> MessageBoardItemsFrom(IDataReader dataReader)
        {
            var messageBoardItems = new List<MessageBoardItem>();

            while (dataReader.Read())
            {
                // message_type, device_to_show and place_to_show are turned into their enums by
                // GetEnum, and LastUpdate comes from last_update.
                var messageBoardItem = new MessageBoardItem
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                    Body = dataReader.GetStringNullable("body"),
                    Title = dataReader.GetStringNullable("title"),
                    Priority = dataReader.GetInt32(dataReader.GetOrdinal("priority")),
                    PriorityShow = dataReader.GetBoolean(dataReader.GetOrdinal("priority_show")),
                    LastUpdate = dataReader.GetDateTime(dataReader.GetOrdinal("last_update")),
                    MessageType = dataReader.GetEnum<MessageType>("message_type"),
                    DeviceToShow = dataReader.GetEnum<DeviceToShow>("device_to_show"),
                    PlaceToShow = dataReader.GetEnum<PlaceToShow>("place_to_show")
                };

                messageBoardItems.Add(messageBoardItem);
            }

            return messageBoardItems;
        }

        internal static List<MessageBoardHistoryItem> SelectMessageBoardHistory(IDataReader dataReader)
        {
            var messageBoardItems = new List<MessageBoardHistoryItem>();

            while (dataReader.Read())
            {
                // Here title must hold a value, unlike in MessageBoardItemsFrom where it may be
                // null. SendTime is read from the insert_date column.
                var messageBoardItem = new MessageBoardHistoryItem
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                    Title = dataReader.GetString(dataReader.GetOrdinal("title")),
                    Body = dataReader.GetStringNullable("body"),
                    SendTime = dataReader.GetDateTime(dataReader.GetOrdinal("insert_date"))
                };

                messageBoardItems.Add(messageBoardItem);
            }

            return messageBoardItems;
        }

        /// <summary>
        /// Uses the same mapping as MessageBoardItemsFrom, but last_update is never read.
        /// LastUpdate keeps its default, and the feeding query need not return that column.
        /// </summary>
        internal static IEnumerable<MessageBoardItem> MessageBoardItems(IDataReader dataReader)
        {
            var messageBoardItems = new List<MessageBoardItem>();

            while (dataReader.Read())
            {
                var messageBoardItem = new MessageBoardItem
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                    Body = dataReader.GetStringNullable("body"),
                    Title = dataReader.GetStringNullable("title"),
                    Priority = dataReader.GetInt32(dataReader.GetOrdinal("priority")),
                    PriorityShow = dataReader.GetBoolean(dataReader.GetOrdinal("priority_show")),
                    MessageType = dataReader.GetEnum<MessageType>("message_type"),
                    DeviceToShow = dataReader.GetEnum<DeviceToShow>("device_to_show"),
                    PlaceToShow = dataReader.GetEnum<PlaceToShow>("place_to_show")
                };
                messageBoardItems.Add(messageBoardItem);
            }

            return messageBoardItems;
        }
    }
}
