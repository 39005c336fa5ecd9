/*
 * Supplies the Firebird dialect of every query QueryProvider declares, using the same placeholder
 * names as the SQL Server texts, so the parameter arrays from DbParamsHelper fit either one.
 * Identifiers are in double quotes, which in Firebird keeps their exact case, so table and column
 * names must match the definitions letter for letter. Each insert-or-update is a single UPDATE OR
 * INSERT statement. It updates the row whose device_id equals the MATCHING value and inserts a new
 * row when none exists. The strings equal the constants in QueriesFirebird.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceSettings.Query
{
    sealed internal class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Deletes all history rows, with no filter.
        /// </summary>
        internal override string DeleteMessageBoardHistory => @"DELETE
            FROM ""MessageBoardHistory""";

        internal override string DeleteMessageBoardItems => @"DELETE
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id";

        internal override string InsertMessageBoardItem => @"INSERT INTO ""MessageBoardItem""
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

        internal override string InsertMessageHistory => @"INSERT INTO ""MessageBoardHistory""
               (""title""
               ,""body""
               ,""insert_date"")
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        /// <summary>
        /// Only device_id and advanced_values are listed. An inserted row leaves values at its
        /// default, and an update leaves values untouched.
        /// </summary>
        internal override string InsertOrUpdateAdvancedDeviceSettings => @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""advanced_values"")
            VALUES (@device_id, @values)
            MATCHING (""device_id"")";

        internal override string InsertOrUpdateDeviceCapability => @"UPDATE OR INSERT INTO ""DeviceCapability""(""device_id"", ""support_finisher"", ""support_fiery"", ""sleep_level"", ""support_duplexer"")
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)
            MATCHING (""device_id"")";

        internal override string InsertOrUpdateDeviceMessageBoard => @"UPDATE OR INSERT INTO ""DeviceMessageBoard""(""device_id"", ""enabled"")
            VALUES(@device_id, @enabled)
            MATCHING(""device_id"")";

        internal override string InsertOrUpdateDeviceSettings => @"UPDATE OR INSERT INTO ""DeviceSettingsTaskInfo""(""device_id"", ""values"")
              VALUES (@device_id, @values)
              MATCHING (""device_id"")";

        internal override string InsertOrUpdateFirmwares => @"UPDATE OR INSERT INTO ""DeviceFirmware""(""device_id"", ""fax_firmware_port1"", ""fax_firmware_port2"", ""nic_firmware"", ""color1_firmware"", ""color2_firmware"") 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)
            MATCHING (""device_id"")";

        internal override string SelectAdvancedDeviceSettings => @"SELECT ""advanced_values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        internal override string SelectDeviceMessageBoard => @"SELECT ""enabled""
            FROM ""DeviceMessageBoard""
            WHERE ""device_id"" = @device_id";

        internal override string SelectDeviceSettings => @"SELECT ""values""
            FROM ""DeviceSettingsTaskInfo""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Same join shape as the SQL Server text. The INNER JOIN needs a DeviceBaseInfo row, and
        /// the LEFT JOINs give NULL firmware and capability columns for devices lacking those rows.
        /// </summary>
        internal override string SelectDeviceSettingsProperties => @"SELECT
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

        /// <summary>
        /// Lowest priority value first.
        /// </summary>
        internal override string SelectMessageBoardItems => @"SELECT *
            FROM ""MessageBoardItem""
            WHERE ""device_id"" = @device_id
            ORDER BY ""priority""";

        /// <summary>
        /// Newest history entry first, by insert_date.
        /// </summary>
        internal override string SelectMessageHistory => @"SELECT *
            FROM ""MessageBoardHistory""
            ORDER BY ""insert_date"" DESC";

        internal override string SelectMessageBoardItemsByIds => @" SELECT * FROM ""MessageBoardItem""
                WHERE ""id"" In (@ids)";
    }
}
