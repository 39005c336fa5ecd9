/*
 * Adds one imported device to several tables with a single Firebird EXECUTE BLOCK statement, so
 * the database makes only one round trip. Values bound by the caller as @name parameters become
 * the block's typed input variables, and the body reads them back as :name. The block first looks
 * for a Device row with the same device_id. If one exists, it inserts nothing and raises no error.
 * Otherwise it inserts into DeviceBaseInfo, Device, DeviceCapability, DeviceFirmware,
 * DeviceMemory, DeviceToners and DeviceConnectionParams in that order, and every row carries the
 * same device_id.
 */
namespace OBROVIK.DataAccess.Data.ImportKna
{
    /// <summary>
    /// Queries which can be executed only for Firebird
    /// </summary>
    public sealed class QueriesFirebird
    {
        internal const string InsertDeviceInfo =
            @"EXECUTE BLOCK
            (
                -- [Device]
                device_id                   VARCHAR(64)     = @device_id,
                serial_number               VARCHAR(64)     = @serial_number,
                status                      SMALLINT        = @status,
                model_name                  VARCHAR(64)     = @model_name,
                base_model_name             VARCHAR(64)     = @base_model_name,
                asset_number                VARCHAR(32)     = @asset_number,
                ip_address                  VARCHAR(254)    = @ip_address,
                host_name                   VARCHAR(64)     = @host_name,
                mac_address                 VARCHAR(17)     = @mac_address,
                description                 VARCHAR(256)    = @description,
                brand_name                  VARCHAR(64)     = @brand_name,
                oem_brand_name              VARCHAR(64)     = @oem_brand_name,
                sys_location                VARCHAR(256)    = @sys_location,
                print_speed                 INT             = @print_speed,
                sortable_ip                 VARCHAR(32)     = @sortable_ip,
                is_local_device_agent       BOOLEAN         = @is_local_device_agent,
                import_status               SMALLINT        = @import_status,
                discovered_on               TIMESTAMP       = @added_time,

                -- [DeviceCapability]
                color_mono                  BOOLEAN = @color_mono,
                support_duplexer            BOOLEAN = @support_duplexer,

                -- [DeviceFirmware]
                system_firmware             VARCHAR(32) = @system_firmware,
                scanner_firmware            VARCHAR(32) = @scanner_firmware,
                fax_firmware_port2          VARCHAR(32) = @fax_firmware_port2,
                panel_firmware              VARCHAR(32) = @panel_firmware,
                nic_firmware                VARCHAR(32) = @nic_firmware,
                engine_firmware             VARCHAR(32) = @engine_firmware,
                fax_system_firmware         VARCHAR(32) = @fax_system_firmware,

                -- [DeviceMemory]
                total_memory                INTEGER = @total_memory,
            
                -- [DeviceToners]
                toner_level_black           INTEGER = @toner_level_black,
                toner_level_cyan            INTEGER = @toner_level_cyan,
                toner_level_yellow          INTEGER = @toner_level_yellow,
                toner_level_magenta         INTEGER = @toner_level_magenta,

                -- [DeviceConnectionParams]
                tcp_ip_port                 INTEGER = @tcp_ip_port,
                snmp_timeout                INTEGER = @snmp_timeout,
                snmp_retries                INTEGER = @snmp_retries,
                is_use_ssl                  BOOLEAN = @is_use_ssl,
                login_type                  INTEGER = @login_type,
                read_community              VARCHAR(33) = @read_community,
                write_community             BLOB SUB_TYPE TEXT = @write_community,
                username                    BLOB SUB_TYPE TEXT = @username,
                password                    BLOB SUB_TYPE TEXT = @password,
                v3_username                 BLOB SUB_TYPE TEXT = @v3_username,
                v3_password                 BLOB SUB_TYPE TEXT = @v3_password,
                v3_authentication           BOOLEAN = @v3_authentication,
                v3_authentication_method    INTEGER = @v3_authentication_method,
                v3_is_encription            BOOLEAN = @v3_is_encription,
                v3_encription_type          INTEGER = @v3_encription_type,
                command_center_password     BLOB SUB_TYPE TEXT = @command_center_password,
                v3_context_name             BLOB SUB_TYPE TEXT = @v3_context_name
            ) AS
        BEGIN
            IF (NOT EXISTS
            (
                SELECT ""device_id""
                FROM ""Device""
            WHERE ""device_id"" = :device_id
            )) 
            THEN
            BEGIN
    
                INSERT INTO ""DeviceBaseInfo""
                (
                     ""device_id""
                    ,""serial_number""
                    ,""model_name""
                    ,""base_model_name""
                    ,""ip_address""
                    ,""sortable_ip""
                    ,""host_name""
                    ,""description""
                )
                VALUES 
                (
                 :device_id
                ,:serial_number
                ,:model_name
                ,:base_model_name
                ,:ip_address
                ,:sortable_ip
                ,:host_name
                ,:description
                );

                INSERT INTO ""Device""
                (
                     ""device_id""
                    ,""status""
                    ,""asset_number""
                    ,""mac_address""
                    ,""brand_name""
                    ,""oem_brand_name""
                    ,""sys_location""
                    ,""print_speed""
                    ,""is_local_device_agent""
                    ,""import_status""
                    ,""discovered_on""
                )
                VALUES 
                (
                 :device_id
                ,:status
                ,:asset_number
                ,:mac_address
                ,:brand_name
                ,:oem_brand_name
                ,:sys_location
                ,:print_speed
                ,:is_local_device_agent
                ,:import_status
                ,:discovered_on
                );

                INSERT INTO ""DeviceCapability""
                (
                     ""device_id""
                    ,""color_mono""
                    ,""support_duplexer""
                )
                VALUES
                (
                 :device_id
                ,:color_mono
                ,:support_duplexer
                );

                INSERT INTO ""DeviceFirmware""
                (
                     ""device_id""
                    ,""system_firmware""
                    ,""scanner_firmware""
                    ,""fax_firmware_port2""
                    ,""panel_firmware""
                    ,""nic_firmware""
                    ,""engine_firmware""
                    ,""fax_system_firmware""
                )
                VALUES
                (
                 :device_id
                ,:system_firmware
                ,:scanner_firmware
                ,:fax_firmware_port2
                ,:panel_firmware
                ,:nic_firmware
                ,:engine_firmware
                ,:fax_system_firmware
                );

                INSERT INTO ""DeviceMemory""
                (
                     ""device_id""
                    ,""total_memory""
                )
                VALUES
                (
                 :device_id
                ,:total_memory
                );

                INSERT INTO ""DeviceToners""
                (
                     ""device_id""
                    ,""toner_level_black""
                    ,""toner_level_cyan""
                    ,""toner_level_yellow""
                    ,""toner_level_magenta""
                )
                VALUES
                (
                 :device_id
                ,:toner_level_black
                ,:toner_level_cyan
                ,:toner_level_yellow
                ,:toner_level_magenta
                );

                INSERT INTO ""DeviceConnectionParams""
                (
                     ""device_id""
                    ,""tcp_ip_port""
                    ,""snmp_timeout""
                    ,""snmp_retries""

                    ,""is_use_ssl""
                    ,""login_type""
                    ,""read_community""
                    ,""write_community""
                    ,""username""
                    ,""password""
                    ,""v3_username""
                    ,""v3_password""
                    ,""v3_authentication""
                    ,""v3_authentication_method""
                    ,""v3_is_encription""
                    ,""v3_encription_type""
                    ,""command_center_password""
                    ,""v3_context_name""
                    )
                VALUES
                (
                 :device_id
                ,:tcp_ip_port
                ,:snmp_timeout
                ,:snmp_retries
          
                ,:is_use_ssl
                ,:login_type
                ,:read_community
                ,:write_community
                ,:username
                ,:password
                ,:v3_username
                ,:v3_password
                ,:v3_authentication
                ,:v3_authentication_method
                ,:v3_is_encription
                ,:v3_encription_type
                ,:command_center_password
                ,:v3_context_name
                );
        END
            END";
    }
}
