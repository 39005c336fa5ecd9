/*
 * Supplies the SQL Server dialect of every query QueryProvider declares; its strings match the
 * constants in Queries. Identifiers are bracketed, and the item and history inserts name the dbo
 * schema. Each insert-or-update runs two statements in one batch: an UPDATE by device_id, then an
 * INSERT only when @@ROWCOUNT shows the UPDATE touched no row. The placeholder names equal the
 * Firebird ones, so DbParamsHelper's arrays work with this provider too.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceSettings.Query
{
    sealed internal class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// No WHERE clause, so every history row is removed.
        /// </summary>
        internal override string DeleteMessageBoardHistory => @"DELETE FROM [MessageBoardHistory]";

        /// <summary>
        /// Clears all items of one device; the id column is not filtered.
        /// </summary>
        internal override string DeleteMessageBoardItems => @"DELETE FROM [MessageBoardItem] WHERE [device_id] = @device_id";

        internal override string InsertMessageBoardItem => @"INSERT INTO [dbo].[MessageBoardItem]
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

        internal override string InsertMessageHistory => @"INSERT INTO [dbo].[MessageBoardHistory]
               ([title]
               ,[body]
               ,[insert_date])
            VALUES
               (@title
               ,@body
               ,@insert_date)";

        internal override string InsertOrUpdateAdvancedDeviceSettings => @"UPDATE [DeviceSettingsTaskInfo] SET [advanced_values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [advanced_values]) VALUES (@device_id, @values)";

        /// <summary>
        /// A new row gets exactly the five listed columns. An existing row keeps its device_id and
        /// has the other four replaced.
        /// </summary>
        internal override string InsertOrUpdateDeviceCapability => @"UPDATE [DeviceCapability] SET
                support_finisher = @support_finisher,
                support_fiery = @support_fiery,
                sleep_level = @sleep_level,
                support_duplexer = @support_duplexer
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceCapability]([device_id], [support_finisher], [support_fiery], [sleep_level], [support_duplexer])
            VALUES (@device_id, @support_finisher, @support_fiery, @sleep_level, @support_duplexer)";

        internal override string InsertOrUpdateDeviceMessageBoard => @"UPDATE [DeviceMessageBoard] SET
                [enabled] = @enabled
            WHERE device_id = @device_id

            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceMessageBoard]([device_id], [enabled])
            VALUES (@device_id, @enabled)";

        internal override string InsertOrUpdateDeviceSettings => @"UPDATE [DeviceSettingsTaskInfo] SET [values] = @values WHERE device_id = @device_id
                IF @@ROWCOUNT = 0
                INSERT INTO [DeviceSettingsTaskInfo]([device_id], [values]) VALUES (@device_id, @values)";

        internal override string InsertOrUpdateFirmwares => @"UPDATE [DeviceFirmware] SET 
                fax_firmware_port1 = @fax_firmware_port1,
                fax_firmware_port2 = @fax_firmware_port2,
                nic_firmware = @nic_firmware,
                color1_firmware = @color1_firmware,
                color2_firmware = @color2_firmware
            WHERE device_id = @device_id
            
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceFirmware]([device_id], [fax_firmware_port1], [fax_firmware_port2], [nic_firmware], [color1_firmware], [color2_firmware]) 
            VALUES (@device_id, @fax_firmware_port1, @fax_firmware_port2, @nic_firmware, @color1_firmware, @color2_firmware)";

        internal override string SelectAdvancedDeviceSettings => @"SELECT [advanced_values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";

        internal override string SelectDeviceMessageBoard => @"SELECT enabled FROM DeviceMessageBoard
                WHERE device_id = @device_id";

        internal override string SelectDeviceSettings => @"SELECT [values] FROM [DeviceSettingsTaskInfo]  WHERE device_id=@device_id";

        /// <summary>
        /// The INNER JOIN limits results to devices that have a DeviceBaseInfo row. The LEFT JOINs
        /// return NULL firmware and capability columns when those rows are missing.
        /// </summary>
        internal override string SelectDeviceSettingsProperties => @"SELECT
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

        /// <summary>
        /// Items come back by ascending priority.
        /// </summary>
        internal override string SelectMessageBoardItems => @"SELECT * FROM MessageBoardItem
                WHERE device_id = @device_id
                ORDER BY [priority]";

        /// <summary>
        /// Newest first by insert_date, the column filled from SendTime.
        /// </summary>
        internal override string SelectMessageHistory => @"SELECT * FROM [MessageBoardHistory]
                ORDER BY [insert_date] DESC";

        internal override string SelectMessageBoardItemsByIds => @"SELECT * FROM MessageBoardItem
                WHERE id In (@ids)";
    }
}
