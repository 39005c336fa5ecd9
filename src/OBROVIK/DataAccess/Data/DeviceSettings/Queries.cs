/*
 * Holds the SQL Server text for the device settings, firmware, capability and message-board tables
 * as constants, each string identical to the matching MsSqlQueryProvider property. Every
 * insert-or-update runs an UPDATE keyed on device_id. It falls through to an INSERT only when
 * @@ROWCOUNT reports that no row changed, so one text both creates and replaces a device's row.
 * The select texts read by one device id, by an id list, or across the whole history table.
 */
namespace OBROVIK.DataAccess.Data.DeviceSettings
{
    sealed internal class Queries
    {
        /// <summary>
        /// values sits in brackets because VALUES is an SQL keyword; every text that names this
        /// column needs the brackets.
        /// </summary>
        internal const string SelectDeviceSettings = @"SELECT [values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";

        internal const string SelectAdvancedDeviceSettings = @"SELECT [advanced_values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";

        internal const string InsertOrUpdateDeviceSettings = @"UPDATE [DeviceSettingsTaskInfo] SET [values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [values]) VALUES (@device_id, @values)";

        /// <summary>
        /// Writes only advanced_values, so when the INSERT branch runs the new row's values column
        /// is left at its default; the plain settings upsert does the same the other way round.
        /// </summary>
        internal const string InsertOrUpdateAdvancedDeviceSettings = @"UPDATE [DeviceSettingsTaskInfo] SET [advanced_values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [advanced_values]) VALUES (@device_id, @values)";

        internal const string InsertOrUpdateFirmwares = @"UPDATE [DeviceFirmware] SET 
                fax_firmware_port1 = @fax_firmware_port1,
                fax_firmware_port2 = @fax_firmware_port2,
                nic_firmware = @nic_firmware,
                color1_firmware = @color1_firmware,
                color2_firmware = @color2_firmware
            WHERE device_id = @device_id
            
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceFirmware]([device_id], [fax_firmware_port1], [fax_firmware_port2], [nic_firmware], [color1_firmware], [color2_firmware]) 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)";

        internal const string InsertOrUpdateDeviceCapability = @"UPDATE [DeviceCapability] SET
                support_finisher = @support_finisher,
                support_fiery = @support_fiery,
                sleep_level = @sleep_level,
                support_duplexer = @support_duplexer
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceCapability]([device_id], [support_finisher], [support_fiery], [sleep_level], [support_duplexer])
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)";

        internal const string SelectDeviceSettingsProperties = @"SELECT
                d.device_id,
                dbi.model_name,
                dbi.base_model_name,
                f.fax_firmware_port1,
                f.fax_firmware_port2,
                f.color1_firmware,
                f.color2_firmware,
                c.is_scan_extension_activated,
                c.is_pdf_searchable
            FROM Device AS d
            INNER JOIN DeviceBaseInfo AS dbi
                ON d.device_id = dbi.device_id
            LEFT JOIN DeviceFirmware AS f
                ON d.device_id = f.device_id
            LEFT JOIN DeviceCapability AS c
                ON d.device_id = c.device_id
            WHERE d.device_id IN (@deviceIds)";

        internal const string InsertMessageBoardItem = @"INSERT INTO [dbo].[MessageBoardItem]
               ([device_id]
               ,[id]
               ,[title]
               ,[body]
               ,[priority]
               ,[device_to_show]
               ,[message_type]
               ,[place_to_show]
               ,[priority_show]
               ,[last_update])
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
        /// Removes every item of one device at once; there is no filter on id.
        /// </summary>
        internal const string DeleteMessageBoardItems = @"DELETE FROM [MessageBoardItem] WHERE [device_id] = @device_id";

        internal const string InsertOrUpdateDeviceMessageBoard = @"UPDATE [DeviceMessageBoard] SET
                [enabled] = @enabled
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceMessageBoard]([device_id], [enabled])
            VALUES (@device_id, @enabled)";

        internal const string SelectDeviceMessageBoard = @"SELECT enabled FROM DeviceMessageBoard
                WHERE device_id = @device_id";

        /// <summary>
        /// Ascending priority, so the smallest priority value comes first.
        /// </summary>
        internal const string SelectMessageBoardItems = @"SELECT * FROM MessageBoardItem
                WHERE device_id = @device_id
                ORDER BY [priority]";

        internal const string SelectMessageHistory = @"SELECT * FROM [MessageBoardHistory]
                ORDER BY [insert_date] DESC";

        /// <summary>
        /// No WHERE clause, so this clears the whole history table.
        /// </summary>
        internal const string DeleteMessageBoardHistory = @"DELETE FROM [MessageBoardHistory]";

        internal const string InsertMessageHistory = @"INSERT INTO [dbo].[MessageBoardHistory]
               ([title]
               ,[body]
               ,[insert_date])
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        internal const string SelectMessageBoardItemsByIds = @"SELECT * FROM MessageBoardItem
                WHERE id In (@ids)";
    }
}
