/*
 * Supplies the SQL Server form of the device-registration batch through the query-provider
 * interfaces. The one property returns T-SQL that tests Device for @device_id. When no row is
 * found, it inserts the device's base info, main record, capability, firmware, memory, toner
 * levels and connection settings, in that order. The IF NOT EXISTS … BEGIN … END block is T-SQL
 * syntax, so the text suits SQL Server and is not portable as written to other engines.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.ImportKna.Query
{
    /// <summary>
    /// Sealed, with no fields or state, and InsertDeviceInfo as its only member, which serves both
    /// IQueryProvider and IMsSqlQueryProviderType. Every read of the property returns the same
    /// verbatim string literal, so any instance gives the same result.
    /// </summary>
    internal sealed class MsSqlQueryProvider : IQueryProvider, IMsSqlQueryProviderType
    {
        public string InsertDeviceInfo =>
            @"IF NOT EXISTS
            (
                SELECT device_id
                FROM Device
                WHERE device_id = @device_id
            )

            BEGIN
                INSERT INTO DeviceBaseInfo
                (
                     device_id
                    ,serial_number
                    ,model_name
                    ,base_model_name
                    ,ip_address
                    ,sortable_ip
                    ,host_name
                    ,description
                )
                VALUES 
                (
                     @device_id
                    ,@serial_number
                    ,@model_name
                    ,@base_model_name
                    ,@ip_address
                    ,@sortable_ip
                    ,@host_name
                    ,@description
                );

                INSERT INTO Device
                (
                     device_id
                    ,status
                    ,asset_number
                    ,mac_address
                    ,brand_name
                    ,oem_brand_name
                    ,sys_location
                    ,print_speed
                    ,is_local_device_agent
                    ,import_status
                    ,discovered_on
                )
                VALUES 
                (
                     @device_id
                    ,@status
                    ,@asset_number
                    ,@mac_address
                    ,@brand_name
                    ,@oem_brand_name
                    ,@sys_location
                    ,@print_speed
                    ,@is_local_device_agent
                    ,@import_status
                    ,@added_time
                );

                INSERT INTO DeviceCapability
                (
                     device_id
                    ,color_mono
                    ,support_duplexer
                )
                VALUES
                (
                     @device_id
                    ,@color_mono
                    ,@support_duplexer
                );

                INSERT INTO DeviceFirmware
                (
                     device_id
                    ,system_firmware
                    ,scanner_firmware
                    ,fax_firmware_port2
                    ,panel_firmware
                    ,nic_firmware
                    ,engine_firmware
                    ,fax_system_firmware
                )
                VALUES
                (
                     @device_id
                    ,@system_firmware
                    ,@scanner_firmware
                    ,@fax_firmware_port2
                    ,@panel_firmware
                    ,@nic_firmware
                    ,@engine_firmware
                    ,@fax_system_firmware
                );

                INSERT INTO DeviceMemory
                (
                     device_id
                    ,total_memory
                )
                VALUES
                (
                     @device_id
                    ,@total_memory
                );

                INSERT INTO DeviceToners
                (
                     device_id
                    ,toner_level_black
                    ,toner_level_cyan
                    ,toner_level_yellow
                    ,toner_level_magenta
                )
                VALUES
                (
                     @device_id
                    ,@toner_level_black
                    ,@toner_level_cyan
                    ,@toner_level_yellow
                    ,@toner_level_magenta
                );

                INSERT INTO DeviceConnectionParams
                (
                     device_id
                    ,tcp_ip_port
                    ,snmp_timeout
                    ,snmp_retries

                    ,is_use_ssl
                    ,login_type
                    ,read_community
                    ,write_community
                    ,username
                    ,password
                    ,v3_username
                    ,v3_password
                    ,v3_authentication
                    ,v3_authentication_method
                    ,v3_is_encription
                    ,v3_encription_type
                    ,command_center_password
                    ,v3_context_name
                )
                VALUES
                (
                     @device_id
                    ,@tcp_ip_port
                    ,@snmp_timeout
                    ,@snmp_retries
                        
                    ,@is_use_ssl
                    ,@login_type
                    ,@read_community
                    ,@write_community
                    ,@username
                    ,@password
                    ,@v3_username
                    ,@v3_password
                    ,@v3_authentication
                    ,@v3_authentication_method
                    ,@v3_is_encription
                    ,@v3_encription_type
                    ,@command_center_password
                    ,@v3_context_name
                );
            END";
    }
}
