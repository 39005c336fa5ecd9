/*
 * Holds the Firebird texts as constants identical to the FirebirdQueryProvider properties, so
 * reading either gives the same SQL. Double-quoted identifiers keep their case in Firebird and
 * must match the table definitions exactly. The upserts use UPDATE OR INSERT with MATCHING on
 * device_id, a single statement that updates the matched row or inserts one when none matches.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceSettings.Query
{
    sealed internal class QueriesFirebird
    {
        /// <summary>
        /// "values" needs its quotes here because it is an SQL keyword, as well as for the case
        /// rule.
        /// </summary>
        internal const string SelectDeviceSettings = @"SELECT ""values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        internal const string SelectAdvancedDeviceSettings = @"SELECT ""advanced_values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// An inserted row gets device_id and values only, so advanced_values keeps its default; an
        /// update leaves advanced_values as it was.
        /// </summary>
        internal const string InsertOrUpdateDeviceSettings = @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""values"")
              VALUES (@device_id, @values)
              MATCHING (""device_id"")";

        internal const string InsertOrUpdateAdvancedDeviceSettings = @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""advanced_values"")
            VALUES (@device_id, @values)
            MATCHING (""device_id"")";

        internal const string InsertOrUpdateFirmwares = @"UPDATE OR INSERT INTO ""DeviceFirmware""(""device_id"", ""fax_firmware_port1"", ""fax_firmware_port2"", ""nic_firmware"", ""color1_firmware"", ""color2_firmware"") 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)
            MATCHING (""device_id"")";

        internal const string InsertOrUpdateDeviceCapability = @"UPDATE OR INSERT INTO ""DeviceCapability""(""device_id"", ""support_finisher"", ""support_fiery"", ""sleep_level"", ""support_duplexer"")
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)
            MATCHING (""device_id"")";

        /// <summary>
        /// The INNER JOIN on DeviceBaseInfo drops devices without that row. The LEFT JOINs keep
        /// devices missing firmware or capability rows, with NULL in those columns.
        /// </summary>
        internal const string SelectDeviceSettingsProperties = @"SELECT
                d.""device_id"",
                dbi.""model_name"",
                dbi.""base_model_name"",
                f.""fax_firmware_port1"",
                f.""fax_firmware_port2"",
                f.""color1_firmware"",
                f.""color2_firmware"",
                c.""is_scan_extension_activated"",
                c.""is_pdf_searchable""
            FROM ""Device"" AS d
            INNER JOIN ""DeviceBaseInfo"" AS dbi
                ON d.""device_id"" = dbi.""device_id""
            LEFT JOIN ""DeviceFirmware"" AS f
                ON d.""device_id"" = f.""device_id""
            LEFT JOIN ""DeviceCapability"" AS c
                ON d.""device_id"" = c.""device_id""
            WHERE d.""device_id"" IN (@deviceIds)";

        internal const string InsertMessageBoardItem = @"INSERT INTO ""MessageBoardItem""
               (""device_id""
               ,""id""
               ,""title""
               ,""body""
               ,""priority""
               ,""device_to_show""
               ,""message_type""
               ,""place_to_show""
               ,""priority_show""
               ,""last_update"")
            VALUES
               (@device_id
               ,@id
               ,@title
               ,@body
               ,@priority
               ,@device_to_show
               ,@message_type
               ,@place_to_show
               ,@priority_show
               ,@last_update)";

        /// <summary>
        /// Deletes every item of one device.
        /// </summary>
        internal const string DeleteMessageBoardItems = @"DELETE
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Same upsert shape as the others, keyed on device_id; an existing row has only enabled
        /// replaced.
        /// </summary>
        internal const string InsertOrUpdateDeviceMessageBoard = @"UPDATE OR INSERT INTO ""DeviceMessageBoard""(""device_id"", ""enabled"")
            VALUES(@device_id, @enabled)
            MATCHING(""device_id"")";

        internal const string SelectDeviceMessageBoard = @"SELECT ""enabled""
            FROM ""DeviceMessageBoard""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Lowest priority value first.
        /// </summary>
        internal const string SelectMessageBoardItems = @"SELECT *
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id
            ORDER BY ""priority""";

        internal const string SelectMessageHistory = @"SELECT *
            FROM ""MessageBoardHistory""
            ORDER BY ""insert_date"" DESC";

        /// <summary>
        /// No filter, so this empties the whole history table.
        /// </summary>
        internal const string DeleteMessageBoardHistory = @"DELETE
            FROM ""MessageBoardHistory""";

        internal const string InsertMessageHistory = @"INSERT INTO ""MessageBoardHistory""
               (""title""
               ,""body""
               ,""insert_date"")
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        internal const string SelectMessageBoardItemsByIds = @" SELECT * FROM ""MessageBoardItem""
                WHERE ""id"" In (@ids)";
    }
}
