/*
 * Supplies the Firebird SQL text for the device queries that this provider overrides. Most members
 * return a fixed string, and two methods build a paged device list from caller parts plus
 * FromTablesQueryPart. Nothing is executed or cached here: callers bind the @-named parameters,
 * and inside EXECUTE BLOCK those values become block inputs referenced with a colon. A device
 * lives in "DeviceBaseInfo", "Device" and several per-device tables keyed on "device_id".
 * DeleteDevices removes all but the base-info row, and that leftover marks a deleted device.
 * Snapshot tables such as "DeviceCounter" and "DeviceToners" keep history rows, and the latest one
 * is chosen by highest "id" or newest "added_time", depending on the query.
 */
using System.Text;


namespace OBROVIK.DataAccess.Data.Device.Query {
    using System;
    using global::System.Text;
    using OBROVIK.DataAccess.DbController.Abstract;

    //This file contains methods which are known and should be formated or customized for specific RDBMs syntax.
    internal sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType {
        /// <summary>
        /// Existence check for one id: it returns that "device_id" when a base-info row exists and
        /// no row otherwise. It reads only "DeviceBaseInfo", so a device already stripped by
        /// DeleteDevices still counts as present here.
        /// </summary>
        internal override string SelectDeviceId {
            get => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Batch form of SelectDeviceId. It returns each listed id that has a base-info row, so
        /// callers can compare the result with their list to find unknown ids. An id repeated in
        /// the list still yields one row, because IN only filters stored rows.
        /// </summary>
        internal override string SelectDeviceIds {
            get => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Counts rows, not distinct devices. A device with several history rows is counted more
        /// than once.
        /// </summary>
        internal override string SelectDeviceCountWithPollingActivity {
            // Returns a single unnamed count column. With an empty history table, the result is
            // one row holding 0, not an empty set.
            get => @"SELECT COUNT(""device_id"") FROM ""DeviceActivityHistory""";
        }
        /// <summary>
        /// Counts base-info rows, which includes devices deleted through DeleteDevices, because
        /// that block leaves "DeviceBaseInfo" in place. Example: 10 base-info rows, 2 of them
        /// deleted devices, give 10 here and 8 from SelectDiscoveredDevicesCount.
        /// </summary>
        internal override string SelectDeviceCount {
            get => @"SELECT COUNT(*) AS ""device_count""
              FROM ""DeviceBaseInfo""";
        }

        /// <summary>
        /// Counts "Device" rows only, so deleted devices are left out. Both count queries name
        /// their column "device_count", so one reader can handle either result.
        /// </summary>
        internal override string SelectDiscoveredDevicesCount {
            get => @"SELECT COUNT(*) AS ""device_count""
              FROM ""Device""";
        }

        /// <summary>
        /// Adds a device across three tables in one EXECUTE BLOCK, so a failing insert leaves none
        /// of the three rows. "DeviceBaseInfo" is written first. Every later row uses the same
        /// :device_id, so the id must be unique in all three tables.
        /// </summary>
        internal override string InsertDeviceQuery {
            // The block parameters are declared with types and sizes. A value longer than a
            // declared VARCHAR, such as a serial number over 64 characters or a MAC address over
            // 17, makes the whole block fail before any insert runs.
            get => @"EXECUTE BLOCK
                  (serial_number VARCHAR(64) = @serial_number
                  ,device_id VARCHAR(64) = @device_id
                  ,status SMALLINT = @status
                  ,model_name VARCHAR(64) = @model_name
                  ,base_model_name VARCHAR(64) = @base_model_name
                  ,ip_address VARCHAR(254) = @ip_address
                  ,subnet_mask VARCHAR(16) = @subnet_mask
                  ,host_name VARCHAR(64) = @host_name
                  ,mac_address VARCHAR(17) = @mac_address
                  ,description VARCHAR(256) = @description
                  ,discovered_on TIMESTAMP = @discovered_on
                  ,brand_name VARCHAR(64) = @brand_name
                  ,oem_brand_name VARCHAR(64) = @oem_brand_name
                  ,sys_location VARCHAR(256) = @sys_location
                  ,print_speed INTEGER = @print_speed
                  ,sortable_ip VARCHAR(32) = @sortable_ip
                  ,server_url VARCHAR(261) = @server_url
                  ,is_lda BOOLEAN = @is_lda
                  ,is_scan_extension_activated BOOLEAN = @is_scan_extension_activated
                  ,is_pdf_searchable BOOLEAN = @is_pdf_searchable
                  ,authenticate_mode SMALLINT = @authenticate_mode
                  ,equipment_id VARCHAR(32) = @equipment_id
                  ,support_hdd_ssd BOOLEAN = @support_hdd_ssd
                  ,support_fax BOOLEAN = @support_fax
                  ,is_optional_hdd_installed BOOLEAN = @is_optional_hdd_installed
                  ,time_zone VARCHAR(128) = @time_zone
                  ,support_duplexer BOOLEAN = @support_duplexer
                  ,color_mono BOOLEAN = @color_mono
                  ,is_location_writable BOOLEAN = @is_location_writable
                  ,is_asset_number_writable BOOLEAN = @is_asset_number_writable)
              AS
              BEGIN
                  INSERT INTO ""DeviceBaseInfo""
                      (""serial_number""
                      ,""device_id""
                      ,""model_name""
                      ,""base_model_name""
                      ,""ip_address""
                      ,""sortable_ip""
                      ,""host_name""
                      ,""description"")
                  VALUES
                      (:serial_number
                      ,:device_id
                      ,:model_name
                      ,:base_model_name
                      ,:ip_address
                      ,:sortable_ip
                      ,:host_name
                      ,:description);

                  INSERT INTO ""Device""
                      (""device_id""
                      ,""status""
                      ,""subnet_mask""
                      ,""mac_address""
                      ,""brand_name""
                      ,""oem_brand_name""
                      ,""discovered_on""
                      ,""sys_location""
                      ,""print_speed""
                      ,""server_url""
                      ,""is_local_device_agent""
                      ,""authenticate_mode""
                      ,""equipment_id""
                      ,""time_zone"")
                  VALUES
                      (:device_id
                      ,:status
                      ,:subnet_mask
                      ,:mac_address
                      ,:brand_name
                      ,:oem_brand_name
                      ,:discovered_on
                      ,:sys_location
                      ,:print_speed
                      ,:server_url
                      ,:is_lda
                      ,:authenticate_mode
                      ,:equipment_id
                      ,:time_zone);
              
                  INSERT INTO ""DeviceCapability""
                      (""device_id""
                      ,""is_scan_extension_activated""
                      ,""is_pdf_searchable""
                      ,""support_hdd_ssd""
                      ,""support_fax""
                      ,""is_optional_hdd_installed""
                      ,""support_duplexer""
                      ,""color_mono""
                      ,""is_location_writable""
                      ,""is_asset_number_writable"")
                  VALUES
                      (:device_id
                      ,:is_scan_extension_activated
                      ,:is_pdf_searchable
                      ,:support_hdd_ssd
                      ,:support_fax
                      ,:is_optional_hdd_installed
                      ,:support_duplexer
                      ,:color_mono
                      ,:is_location_writable
                      ,:is_asset_number_writable);
              END;";
        }

        /// <summary>
        /// Gateway variant of InsertDeviceQuery. The flags are declared SMALLINT, not BOOLEAN, so
        /// callers pass 0/1 numbers. Only "DeviceBaseInfo" and "Device" are written. The
        /// "DeviceCapability" row must come later, for example from
        /// InserOrUpdateDeviceCapabilitiesGateway, which inserts when no row exists.
        /// </summary>
        internal override string InsertDeviceGatewayQuery {
            // Capability parameters are still declared although this block never uses them.
            // Callers can therefore bind the same parameter set as InsertDeviceQuery.
            get => @"EXECUTE BLOCK
                  (serial_number VARCHAR(64) = @serial_number
                  ,device_id VARCHAR(64) = @device_id
                  ,status SMALLINT = @status
                  ,model_name VARCHAR(64) = @model_name
                  ,base_model_name VARCHAR(64) = @base_model_name
                  ,ip_address VARCHAR(254) = @ip_address
                  ,subnet_mask VARCHAR(16) = @subnet_mask
                  ,host_name VARCHAR(64) = @host_name
                  ,mac_address VARCHAR(17) = @mac_address
                  ,description VARCHAR(256) = @description
                  ,discovered_on TIMESTAMP = @discovered_on
                  ,brand_name VARCHAR(64) = @brand_name
                  ,oem_brand_name VARCHAR(64) = @oem_brand_name
                  ,sys_location VARCHAR(256) = @sys_location
                  ,print_speed INTEGER = @print_speed
                  ,sortable_ip VARCHAR(32) = @sortable_ip
                  ,server_url VARCHAR(261) = @server_url
                  ,is_lda SMALLINT = @is_lda
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,authenticate_mode SMALLINT = @authenticate_mode
                  ,equipment_id VARCHAR(32) = @equipment_id
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_fax SMALLINT = @support_fax
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,time_zone VARCHAR(128) = @time_zone
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,color_mono SMALLINT = @color_mono
                  ,is_location_writable SMALLINT = @is_location_writable
                  ,is_asset_number_writable SMALLINT = @is_asset_number_writable)
              AS
              BEGIN
                  INSERT INTO ""DeviceBaseInfo""
                      (""serial_number""
                      ,""device_id""
                      ,""model_name""
                      ,""base_model_name""
                      ,""ip_address""
                      ,""sortable_ip""
                      ,""host_name""
                      ,""description"")
                  VALUES
                      (:serial_number
                      ,:device_id
                      ,:model_name
                      ,:base_model_name
                      ,:ip_address
                      ,:sortable_ip
                      ,:host_name
                      ,:description);

                  INSERT INTO ""Device""
                      (""device_id""
                      ,""status""
                      ,""subnet_mask""
                      ,""mac_address""
                      ,""brand_name""
                      ,""oem_brand_name""
                      ,""discovered_on""
                      ,""sys_location""
                      ,""print_speed""
                      ,""server_url""
                      ,""is_local_device_agent""
                      ,""authenticate_mode""
                      ,""equipment_id""
                      ,""time_zone"")
                  VALUES
                      (:device_id
                      ,:status
                      ,:subnet_mask
                      ,:mac_address
                      ,:brand_name
                      ,:oem_brand_name
                      ,:discovered_on
                      ,:sys_location
                      ,:print_speed
                      ,:server_url
                      ,:is_lda
                      ,:authenticate_mode
                      ,:equipment_id
                      ,:time_zone);
              END;";
        }

        /// <summary>
        /// Updates the three tables of an existing device in one block. Each UPDATE matches on
        /// :device_id. A missing row in any table is skipped silently, and nothing is inserted.
        /// </summary>
        internal override string UpdateDeviceQuery {
            // Unlike the insert, this block declares no host name, MAC address, brand name or
            // discovery time, so those keep their first stored values. "connected_on" is set from
            // the server's CURRENT_TIMESTAMP on each run rather than from a bound value. The flags
            // are declared BOOLEAN here, while the gateway variant takes SMALLINT numbers.
            get => @"EXECUTE BLOCK
                  (serial_number VARCHAR(64) = @serial_number
                  ,device_id VARCHAR(64) = @device_id
                  ,status SMALLINT = @status
                  ,model_name VARCHAR(64) = @model_name
                  ,base_model_name VARCHAR(64) = @base_model_name
                  ,ip_address VARCHAR(254) = @ip_address
                  ,subnet_mask VARCHAR(16) = @subnet_mask
                  ,description VARCHAR(256) = @description
                  ,sys_location VARCHAR(256) = @sys_location
                  ,print_speed INTEGER = @print_speed
                  ,sortable_ip VARCHAR(32) = @sortable_ip
                  ,server_url VARCHAR(261) = @server_url
                  ,is_lda BOOLEAN = @is_lda
                  ,is_scan_extension_activated BOOLEAN = @is_scan_extension_activated
                  ,is_pdf_searchable BOOLEAN = @is_pdf_searchable
                  ,authenticate_mode SMALLINT = @authenticate_mode
                  ,support_hdd_ssd BOOLEAN = @support_hdd_ssd
                  ,support_fax BOOLEAN = @support_fax
                  ,is_optional_hdd_installed BOOLEAN = @is_optional_hdd_installed
                  ,oem_brand_name VARCHAR(64) = @oem_brand_name
                  ,equipment_id VARCHAR(32) = @equipment_id
                  ,time_zone VARCHAR(128) = @time_zone
                  ,support_duplexer BOOLEAN = @support_duplexer
                  ,color_mono BOOLEAN = @color_mono
                  ,is_location_writable BOOLEAN = @is_location_writable
                  ,is_asset_number_writable BOOLEAN = @is_asset_number_writable)
              AS
              BEGIN
                  UPDATE ""DeviceBaseInfo""
                  SET ""serial_number"" = :serial_number
                      ,""model_name"" = :model_name
                      ,""base_model_name"" = :base_model_name
                      ,""ip_address"" = :ip_address
                      ,""sortable_ip"" = :sortable_ip
                      ,""description"" = :description
                  WHERE ""device_id"" = :device_id;

                  UPDATE ""Device""
                  SET ""status"" = :status
                      ,""subnet_mask"" = :subnet_mask
                      ,""connected_on"" = CURRENT_TIMESTAMP
                      ,""sys_location"" = :sys_location
                      ,""print_speed"" = :print_speed
                      ,""server_url"" = :server_url
                      ,""is_local_device_agent"" = :is_lda
                      ,""authenticate_mode"" = :authenticate_mode
                      ,""oem_brand_name""= :oem_brand_name
                      ,""equipment_id"" = :equipment_id
                      ,""time_zone"" = :time_zone
                  WHERE ""device_id"" = :device_id;
                  
                  UPDATE ""DeviceCapability""
                  SET ""is_scan_extension_activated"" = :is_scan_extension_activated
                      ,""is_pdf_searchable"" = :is_pdf_searchable
                      ,""support_hdd_ssd"" = :support_hdd_ssd
                      ,""support_fax"" = :support_fax
                      ,""is_optional_hdd_installed"" = :is_optional_hdd_installed
                      ,""support_duplexer"" = :support_duplexer
                      ,""color_mono"" = :color_mono
                      ,""is_location_writable"" = :is_location_writable
                      ,""is_asset_number_writable"" = :is_asset_number_writable
                  WHERE ""device_id"" = :device_id;
              END;";
        }


        /// <summary>
        /// Gateway variant of UpdateDeviceQuery. Flags are SMALLINT 0/1. Serial number, model
        /// names, print speed and OEM brand stay unchanged, and "DeviceCapability" is not touched
        /// at all. Those columns keep whatever the insert or other updates stored.
        /// </summary>
        internal override string UpdateDeviceGatewayQuery {
            // Unused parameters such as model_name, print_speed and the capability flags are kept
            // declared, so one parameter set serves both the gateway and the regular update.
            get => @"EXECUTE BLOCK
                  (serial_number VARCHAR(64) = @serial_number
                  ,device_id VARCHAR(64) = @device_id
                  ,status SMALLINT = @status
                  ,model_name VARCHAR(64) = @model_name
                  ,base_model_name VARCHAR(64) = @base_model_name
                  ,ip_address VARCHAR(254) = @ip_address
                  ,subnet_mask VARCHAR(16) = @subnet_mask
                  ,description VARCHAR(256) = @description
                  ,sys_location VARCHAR(256) = @sys_location
                  ,print_speed INTEGER = @print_speed
                  ,sortable_ip VARCHAR(32) = @sortable_ip
                  ,server_url VARCHAR(261) = @server_url
                  ,is_lda SMALLINT = @is_lda
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,authenticate_mode SMALLINT = @authenticate_mode
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_fax SMALLINT = @support_fax
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,oem_brand_name VARCHAR(64) = @oem_brand_name
                  ,equipment_id VARCHAR(32) = @equipment_id
                  ,time_zone VARCHAR(128) = @time_zone
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,color_mono SMALLINT = @color_mono
                  ,is_location_writable SMALLINT = @is_location_writable
                  ,is_asset_number_writable SMALLINT = @is_asset_number_writable)
              AS
              BEGIN
                  UPDATE ""DeviceBaseInfo""
                  SET ""ip_address"" = :ip_address
                      ,""sortable_ip"" = :sortable_ip
                      ,""description"" = :description
                  WHERE ""device_id"" = :device_id;

                  UPDATE ""Device""
                  SET ""status"" = :status
                      ,""subnet_mask"" = :subnet_mask
                      ,""connected_on"" = CURRENT_TIMESTAMP
                      ,""sys_location"" = :sys_location
                      ,""server_url"" = :server_url
                      ,""is_local_device_agent"" = :is_lda
                      ,""authenticate_mode"" = :authenticate_mode
                      ,""equipment_id"" = :equipment_id
                      ,""time_zone"" = :time_zone
                  WHERE ""device_id"" = :device_id;

              END;";
        }

        /// <summary>
        /// Changes the status of every device whose base info carries that address. More than one
        /// row can match when several devices share an IP.
        /// </summary>
        internal override string UpdateDeviceStatusByIpAddressQuery {
            // Compares "ip_address" exactly and never "host_name", unlike
            // GetDeviceIdsByIpAddresses. An address with no base-info row, or whose devices have
            // no "Device" row, updates nothing and raises no error.
            get => @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""device_id"" IN (SELECT ""device_id"" FROM ""DeviceBaseInfo"" WHERE ""ip_address"" = @ipAddress)";
        }
        /// <summary>
        /// Single-device status write that leaves the registration flag as it is.
        /// UpdateDeviceStatusesQuery is the form that writes both.
        /// </summary>
        internal override string UpdateDeviceStatusQuery {
            get => @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""device_id"" = @device_id";
        }
        /// <summary>
        /// Writes only "authenticate_mode", which GetDeviceAuthenticationMode reads back.
        /// UpdateDeviceQuery and its gateway variant also overwrite this column, so whichever
        /// statement runs last decides the stored value.
        /// </summary>
        internal override string UpdateDeviceAuthenticationModeQuery {
            get => @"UPDATE ""Device""
              SET ""authenticate_mode"" = @authenticate_mode
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Writes status and registration flag together, so the two never drift apart in one call.
        /// </summary>
        internal override string UpdateDeviceStatusesQuery {
            // An unknown @device_id matches no row, so neither column changes and no error is
            // raised. UpdateDeviceManagementStatus is the form that leaves "status" untouched.
            get => @"UPDATE ""Device""
              SET ""status"" = @status
                  ,""registered_to_dordalix"" = @registered_to_dordalix
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Light read for a list of devices: base info plus the local-agent flag from "Device". The
        /// inner join drops ids without a "Device" row, so deleted devices are missing from the
        /// result even when they are listed.
        /// </summary>
        internal override string SelectDeviceBaseInfoLight {
            get => @"SELECT ""dbi"".""device_id""
                  ,""model_name""
                  ,""base_model_name""
                  ,""serial_number""
                  ,""dbi"".""ip_address""
                  ,""description""
                  ,""d"".""is_local_device_agent""
              FROM ""DeviceBaseInfo"" ""dbi""
              INNER JOIN ""Device"" ""d"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              WHERE ""dbi"".""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Returns the id only when base info exists and "Device" does not. An active device and a
        /// completely unknown id both give an empty result, so an empty answer alone cannot tell
        /// those two cases apart.
        /// </summary>
        internal override string IsDeviceDeleted {
            // @device_id is used twice, in the outer filter and inside NOT EXISTS, and both places
            // must receive the same value.
            get => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id
                  AND NOT EXISTS (SELECT ""device_id"" FROM ""Device"" WHERE ""device_id"" = @device_id)";
        }

        /// <summary>
        /// Reads a single column for one device. An id with no "Device" row returns no row at all,
        /// while a stored null returns a row holding null, so the two cases stay distinguishable.
        /// </summary>
        internal override string GetDeviceAuthenticationMode {
            get => @"SELECT ""Device"".""authenticate_mode""
              FROM ""Device""
              WHERE ""Device"".""device_id"" = @device_id";
        }
        /// <summary>
        /// Reads from base info with a left join to firmware. Listed devices appear even without a
        /// firmware row, with null firmware columns, and even when deleted, since "Device" is not
        /// joined.
        /// </summary>
        internal override string SelectDeviceGroupedBaseInfoLight {
            get => @"SELECT ""DeviceBaseInfo"".""device_id""
                  ,""DeviceBaseInfo"".""model_name""
                  ,""DeviceBaseInfo"".""base_model_name""
                  ,""DeviceBaseInfo"".""serial_number""
                  ,""DeviceBaseInfo"".""ip_address""
                  ,""DeviceBaseInfo"".""description""
                  ,""DeviceFirmware"".""system_firmware""
                  ,""DeviceFirmware"".""engine_firmware""
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""DeviceFirmware""
                  ON ""DeviceBaseInfo"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""DeviceBaseInfo"".""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Unfiltered list of every device that has both a base-info row and a "Device" row.
        /// Deleted devices are left out by the inner join, and no ordering is applied.
        /// </summary>
        internal override string SelectDevicesBaseInfoLight {
            get => @"SELECT ""DeviceBaseInfo"".""device_id""
                  ,""DeviceBaseInfo"".""model_name""
                  ,""DeviceBaseInfo"".""base_model_name""
                  ,""DeviceBaseInfo"".""serial_number""
                  ,""DeviceBaseInfo"".""ip_address""
                  ,""DeviceBaseInfo"".""description""
                  ,""is_local_device_agent""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""";
        }

        /// <summary>
        /// Brand is compared case-insensitively through lower(), so any casing of the brand name
        /// matches. Devices in "status" 12 are left out.
        /// </summary>
        internal override string SelectOnlineJalrovikDevicesBaseInfoLight {
            // A null "brand_name" never equals the literal after lower(), and a null "status"
            // makes the != 12 test unknown, so devices missing either value are excluded as well.
            // The literal is written in lower case, which is what makes the lower() comparison
            // case-insensitive.
            get => @"SELECT ""DeviceBaseInfo"".""device_id""
                  ,""DeviceBaseInfo"".""model_name""
                  ,""DeviceBaseInfo"".""base_model_name""
                  ,""DeviceBaseInfo"".""serial_number""
                  ,""DeviceBaseInfo"".""ip_address""
                  ,""DeviceBaseInfo"".""description""
                  ,""is_local_device_agent""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
                 WHERE lower(""brand_name"") = 'jalrovik' 
                 AND ""status"" != 12;";
        }

        /// <summary>
        /// "is_deleted" is true when the left join finds no "Device" row, meaning only base info
        /// remains.
        /// </summary>
        internal override string SelectDeviceFilterInfo {
            // Brand, status and the local-agent flag come from the left-joined "Device" row, so
            // they are null whenever "is_deleted" is true. Ids missing from "DeviceBaseInfo" do
            // not appear at all.
            get => @"SELECT 
	            ""DeviceBaseInfo"".""device_id"",
	            ""DeviceBaseInfo"".""model_name"",
	            ""DeviceBaseInfo"".""base_model_name"",
	            ""Device"".""brand_name"",
	            ""Device"".""status"",
	            ""Device"".""is_local_device_agent"",
	            CASE WHEN ""Device"".""device_id"" IS NULL THEN TRUE ELSE FALSE END AS ""is_deleted""
            FROM
	            ""DeviceBaseInfo"" LEFT OUTER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
            WHERE 
	            ""DeviceBaseInfo"".""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Left joins keep deleted devices. Their "Device", connection, capability and firmware
        /// columns come back null. The star expansions repeat "device_id" from each joined table,
        /// and those copies are null for deleted devices, so readers should use the first aliased
        /// "device_id".
        /// </summary>
        internal override string SelectFullDeviceFilterInfo {
            // Base-info columns such as domain name, host name and address survive deletion, so a
            // deleted device still shows them. The connection, capability and firmware joins are
            // keyed on "Device"."device_id". For a deleted device they therefore find nothing,
            // even if rows with that id were still stored.
            get => @"SELECT ""DeviceBaseInfo"".""device_id"" as ""device_id""
          ,""DeviceBaseInfo"".""model_name""
          ,""DeviceBaseInfo"".""base_model_name""
          ,""DeviceBaseInfo"".""ip_address""
          ,""DeviceBaseInfo"".""serial_number""
          ,""DeviceBaseInfo"".""domain_name""
          ,""DeviceBaseInfo"".""host_name""
          ,""Device"".""brand_name""
          ,""Device"".""status""
          ,""Device"".""is_local_device_agent""
          ,""DeviceFirmware"".""system_firmware""
          ,""Device"".""mac_address""
          ,CASE 
              WHEN ""Device"".""device_id"" IS NOT NULL
                  THEN FALSE
              ELSE TRUE
              END AS ""is_deleted""
          ,""DeviceConnectionParams"".*
          ,""DeviceCapability"".*
      FROM ""DeviceBaseInfo""
      LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
      LEFT JOIN ""DeviceConnectionParams"" ON ""DeviceConnectionParams"".""device_id"" = ""Device"".""device_id""
      LEFT JOIN ""DeviceCapability"" ON ""DeviceCapability"".""device_id"" = ""Device"".""device_id""
      LEFT JOIN ""DeviceFirmware"" ON ""DeviceFirmware"".""device_id"" = ""Device"".""device_id""
      WHERE ""DeviceBaseInfo"".""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Returns id and status pairs for listed devices that still have a "Device" row. Deleted
        /// or unknown ids are absent, so a caller comparing the result with its input list must
        /// handle the missing ids itself.
        /// </summary>
        internal override string SelectDeviceStatuses {
            get => @"SELECT ""device_id""
                  ,""status""
              FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds)";
        }
        /// <summary>
        /// Deletes the dependent rows of the listed devices and finally their "Device" row, all
        /// inside one EXECUTE BLOCK. Either every statement applies or the block fails as a whole.
        /// "DeviceBaseInfo" is left in place, and that remaining row is what IsDeviceDeleted,
        /// GetDeletedDeviceIds and the is_deleted columns treat as a deleted device.
        /// </summary>
        internal override string DeleteDevices {
            // Order inside the block matters. The event-tracking ids are copied into
            // "TempIdTable", and the "AlertDetails" rows pointing at them are removed before the
            // "EventTracking" rows go. Once those rows are deleted, nothing would link an alert
            // detail back to its device. "Device" is deleted last, after every dependent table.
            // Every statement uses the same :deviceIds list, so all tables are cleaned for the
            // same set of devices.
            get => @"execute block (@deviceIds)
              as
              begin

            INSERT INTO ""TempIdTable""
                SELECT ""event_tracking_id""
                FROM ""EventTracking""
                WHERE ""device_id"" IN (:deviceIds);

            DELETE FROM ""AlertDetails"" a
                WHERE EXISTS
                (
                    SELECT FIRST 1 1
                    FROM ""TempIdTable"" t
                    WHERE t.""ID"" = a.""event_track_id""
                );

             DELETE FROM ""EventTracking""
                 WHERE ""device_id"" IN(:deviceIds);

            DELETE FROM ""AddressBookContact""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""AlertNotification""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""AddressBookOneTouchKey""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""AddressBookGroup""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceMemory""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceActivityHistory""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceMediaInput""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceCounter""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceConnectionParams""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceCertificates""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceCapability""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceAlerts""
                 WHERE ""device_id"" IN(:deviceIds);           
            DELETE FROM ""DeviceToners""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceTag""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DevicePanelMessage""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceOptionUnit""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""HyPAS""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""HyPASActivationCache""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""OptionalFunctions""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""TriggerTaskDeviceMapping""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""TaskDeviceMapping""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceFirmware""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceMessageBoard""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""TonerPredictionInfo""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""ReportTemplateDevices""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""OptionalFunctinActivationInfo""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""MessageBoardItem""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceNotifications""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceSettingsTaskInfo""
                 WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceNotificationTmplTrg""
                WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""DeviceNotificationSettings""
                WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""GeneralConsumables""
                WHERE ""device_id"" IN(:deviceIds);
            DELETE FROM ""Device""
              WHERE ""device_id"" IN (:deviceIds);
        end";
        }
        /// <summary>
        /// Removes "DeviceBaseInfo" rows for the listed ids. For an id whose "Device" row is
        /// already gone, this drops the last record of the device. After that, GetDeletedDeviceIds
        /// no longer reports it.
        /// </summary>
        internal override string RestoreDevices {
            // Takes the same list form as DeleteDevices. Run on an id whose "Device" row still
            // exists, it removes only the base info. Inner joins on "DeviceBaseInfo", such as
            // SelectDevicesBaseInfoLight, then stop returning that device, while "Device" keeps
            // it.
            get => @"DELETE FROM ""DeviceBaseInfo""
            WHERE ""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Flips only the registration flag and leaves "status" alone. SelectUnregisteredDevices
        /// treats 0 or null as unregistered, and GetRegisteredUsbDeviceIdsByAddress requires the
        /// value 1.
        /// </summary>
        internal override string UpdateDeviceManagementStatus {
            get => @"UPDATE ""Device""
              SET ""registered_to_dordalix"" = @registered_to_dordalix
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// A deleted device is one that still has a "DeviceBaseInfo" row but no "Device" row. This
        /// is the state DeleteDevices leaves behind.
        /// </summary>
        internal override string GetDeletedDeviceIds {
            // Takes no parameters and scans all of "DeviceBaseInfo". A base-info row removed by
            // RestoreDevices is no longer listed, and an id that gets a "Device" row again drops
            // out of the list.
            get => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" NOT IN (SELECT ""device_id"" FROM ""Device"")";
        }

        /// <summary>
        /// Matches the given list against both "ip_address" and "host_name". Callers can therefore
        /// pass host names in the same list as addresses.
        /// </summary>
        internal override string GetDeviceIdsByIpAddresses {
            // Reads base info only, so deleted devices match too.
            // GetAvailableDeviceIdsByIpAddresses is the variant that drops them. A device whose
            // address and host name are both in the list still comes back once, because each
            // base-info row is tested a single time.
            get => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)";
        }

        /// <summary>
        /// Same matching as GetDeviceIdsByIpAddresses, but the inner join drops devices that exist
        /// only in "DeviceBaseInfo".
        /// </summary>
        internal override string GetAvailableDeviceIdsByIpAddresses {
            // The OR is the whole WHERE clause, so it needs no parentheses here. Adding any
            // further AND condition would need brackets around it, as
            // GetAvailableDiscoveredOnTimeByIpAddresses has.
            get => @"SELECT ""DeviceBaseInfo"".""device_id""
              FROM ""DeviceBaseInfo""
			  INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              WHERE ""DeviceBaseInfo"".""ip_address"" IN (@ipAddresses) OR ""DeviceBaseInfo"".""host_name"" IN (@ipAddresses)";
        }

        /// <summary>
        /// Maps listed ids to serial numbers straight from base info, so deleted devices are
        /// included. A device with a null serial still yields a row holding null.
        /// </summary>
        internal override string SelectSerialNumbersByDeviceIds {
            get => @"SELECT ""device_id""
                  ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Reverse lookup by serial number. Nothing here requires serials to be unique, so two
        /// devices sharing one serial both come back, and callers keyed on serial must allow for
        /// more than one id.
        /// </summary>
        internal override string SelectDeviceIdsBySerialNumbers {
            get => @"SELECT ""device_id""
                  ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""serial_number"" IN (@serialNumbers)";
        }

        /// <summary>
        /// SELECT * over the join returns two "device_id" columns. The second is null when no
        /// connection row exists.
        /// </summary>
        internal override string SelectDeviceConnectionParams {
            // The query starts from "Device", so a deleted or unknown id returns no row at all. A
            // live device without settings returns one row whose connection columns are null.
            get => @"SELECT *
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp""
                  ON ""d"".""device_id"" = ""dcp"".""device_id""
              WHERE ""d"".""device_id"" = @device_id";
        }

        /// <summary>
        /// Every device is listed even without connection parameters. For such devices the "dcp"
        /// columns are null, including "dcp"."device_id".
        /// </summary>
        internal override string SelectAllDevicesConnectionParams {
            // Base info is joined only so the rows can be sorted by "model_name", and none of its
            // columns are returned. The left join keeps devices without a base-info row, and their
            // null model name places them together at one end of the list.
            get => @"SELECT ""dcp"".*, ""is_local_device_agent""
FROM ""Device"" AS ""d""
LEFT JOIN ""DeviceConnectionParams"" AS ""dcp""
    ON ""d"".""device_id"" = ""dcp"".""device_id""
LEFT JOIN ""DeviceBaseInfo"" AS ""dbi""
    ON ""d"".""device_id"" = ""dbi"".""device_id""
ORDER BY ""dbi"".""model_name"" ASC";
        }

        /// <summary>
        /// "DeviceFirmware".* already contains "system_firmware", so the explicit column repeats it
        /// under the same name.
        /// </summary>
        internal override string SelectDeviceAdaptorParams {
            // The inner join with "Device" means a deleted device returns nothing, even though its
            // base info remains. A missing connection or firmware row only nulls that table's
            // columns.
            get => @"SELECT ""DeviceConnectionParams"".*
                  ,""DeviceFirmware"".*
                  ,""DeviceBaseInfo"".""ip_address""
                  ,""DeviceBaseInfo"".""serial_number""
                  ,""DeviceBaseInfo"".""model_name""
                  ,""DeviceBaseInfo"".""base_model_name""
                  ,""DeviceBaseInfo"".""domain_name""
                  ,""DeviceBaseInfo"".""host_name""
                  ,""Device"".""brand_name""
                  ,""Device"".""is_local_device_agent""
                  ,""DeviceFirmware"".""system_firmware""
                  ,""Device"".""mac_address""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device""
                  ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceConnectionParams""
                  ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id""
              LEFT JOIN ""DeviceFirmware""
                  ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""Device"".""device_id"" = @device_id";
        }

        /// <summary>
        /// Looked up by "ip_address" only, not host name. Several devices sharing an address yield
        /// several rows.
        /// </summary>
        internal override string SelectDeviceAdaptorParamsByIpAddress {
            // Uses the same column list and joins as SelectDeviceAdaptorParams, so both results
            // can be read the same way. Only the filter differs: @ipAddress is bound instead of
            // @device_id.
            get => @"SELECT ""DeviceConnectionParams"".*
                  ,""DeviceFirmware"".*
                  ,""DeviceBaseInfo"".""ip_address""
                  ,""DeviceBaseInfo"".""serial_number""
                  ,""DeviceBaseInfo"".""model_name""
                  ,""DeviceBaseInfo"".""base_model_name""
                  ,""DeviceBaseInfo"".""domain_name""
                  ,""DeviceBaseInfo"".""host_name""
                  ,""Device"".""brand_name""
                  ,""Device"".""is_local_device_agent""
                  ,""DeviceFirmware"".""system_firmware""
                  ,""Device"".""mac_address""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device""
                  ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceConnectionParams""
                  ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id""
              LEFT JOIN ""DeviceFirmware""
                  ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""DeviceBaseInfo"".""ip_address"" = @ipAddress";
        }

        /// <summary>
        /// Adds one settings row per call without checking for an existing one. UpdateConnSettings
        /// is the statement for a device that already has a row. Each value is bound under the same
        /// name as its column.
        /// </summary>
        internal override string InsertConnSettings {
            get => @"INSERT INTO ""DeviceConnectionParams""
                  (""device_id""
                  ,""tcp_ip_port""
                  ,""snmp_timeout""
                  ,""snmp_retries""
                  ,""use_snmpv1_v2""
                  ,""use_snmpv3""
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
                  ,""v3_context_name"")
              VALUES
                  (@device_id
                  ,@tcp_ip_port
                  ,@snmp_timeout
                  ,@snmp_retries
                  ,@use_snmpv1_v2
                  ,@use_snmpv3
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
                  ,@v3_context_name)";
        }

        /// <summary>
        /// Rewrites every settings column of the device, so values that should not change must be
        /// passed again with their current content. A device without a settings row is not updated,
        /// and no row is created.
        /// </summary>
        internal override string UpdateConnSettings {
            get => @"UPDATE ""DeviceConnectionParams""
              SET ""tcp_ip_port"" = @tcp_ip_port
                  ,""snmp_timeout"" = @snmp_timeout
                  ,""snmp_retries"" = @snmp_retries
                  ,""use_snmpv1_v2"" = @use_snmpv1_v2
                  ,""use_snmpv3"" = @use_snmpv3
                  ,""is_use_ssl"" = @is_use_ssl
                  ,""login_type"" = @login_type
                  ,""read_community"" = @read_community
                  ,""write_community"" = @write_community
                  ,""username"" = @username
                  ,""password"" = @password
                  ,""v3_username"" = @v3_username
                  ,""v3_password"" = @v3_password
                  ,""v3_authentication"" = @v3_authentication
                  ,""v3_authentication_method"" = @v3_authentication_method
                  ,""v3_is_encription"" = @v3_is_encription
                  ,""v3_encription_type"" = @v3_encription_type
                  ,""command_center_password"" = @command_center_password
                  ,""v3_context_name"" = @v3_context_name
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Changes only the login name and password, leaving port, SNMP and the other settings as
        /// they are. Like UpdateConnSettings, it does nothing for a device without a settings row.
        /// </summary>
        internal override string UpdateCredentials {
            get => @"UPDATE ""DeviceConnectionParams""
            SET ""username"" = @username,
                ""password"" = @password
            WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Writes only "sys_location". UpdateDeviceQuery, its gateway variant and UpdateDeviceTable
        /// write the same column, so the latest executed statement decides the stored value.
        /// </summary>
        internal override string UpdateDeviceSysLocation {
            get => @"UPDATE ""Device""
              SET ""sys_location"" = @sys_location
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Writes only "asset_number". UpdateDeviceTable also sets it, among its ten columns.
        /// </summary>
        internal override string UpdateDeviceAssetNumber {
            get => @"UPDATE ""Device""
              SET ""asset_number"" = @asset_number
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Stores container names and exchange periods on the "Device" row, not in the
        /// "DeviceToners" history, so each device holds one current set. These four periods are
        /// what the "tpr" minimum in FromTablesQueryPart, SelectPredictionToners and the dashboard
        /// remaining-days queries read. Waste gets a container name here but no exchange period.
        /// </summary>
        internal override string UpdateDeviceTonersTable {
            get => @"UPDATE ""Device""
              SET ""toner_container_name_black"" = @toner_container_name_black
                  ,""toner_container_name_cyan"" = @toner_container_name_cyan
                  ,""toner_container_name_yellow"" = @toner_container_name_yellow
                  ,""toner_container_name_magenta"" = @toner_container_name_magenta
                  ,""toner_container_name_waste"" = @toner_container_name_waste
                  ,""toner_exch_perd_black"" = @toner_exch_perd_black
                  ,""toner_exch_perd_cyan"" = @toner_exch_perd_cyan
                  ,""toner_exch_perd_yellow"" = @toner_exch_perd_yellow
                  ,""toner_exch_perd_magenta"" = @toner_exch_perd_magenta
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Updates ten descriptive columns at once. Each one must be bound, because a null
        /// overwrites the stored value just like any other value.
        /// </summary>
        internal override string UpdateDeviceTable {
            get => @"UPDATE ""Device""
              SET ""sys_location"" = @sys_location
                 ,""print_speed"" = @print_speed
                 ,""asset_number"" = @asset_number
                 ,""authenticate_mode"" = @authenticate_mode
                 ,""equipment_id"" = @equipment_id
                 ,""import_status"" = @import_status
                 ,""pnp_id"" = @pnp_id
                 ,""is_tdrs_device"" = @is_tdrs_device
                 ,""time_zone"" = @time_zone
                 ,""display_language"" = @display_language
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Changes only the base-info description. UpdateDeviceQuery and its gateway variant also
        /// write this column, so a later device update replaces what this stored.
        /// </summary>
        internal override string UpdateDeviceDescription {
            get => @"UPDATE ""DeviceBaseInfo""
              SET ""description"" = @description
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Inner join on base info, left joins elsewhere. A device with no capability, connection,
        /// memory or firmware row still returns one row with nulls in those columns.
        /// </summary>
        internal override string SelectDeviceBaseInfo {
            // SELECT * over six tables returns a "device_id" column from each of them. The copies
            // from left-joined tables are null when that table has no row, so readers should take
            // the first one. A deleted device has no "Device" row and gives no result.
            get => @"SELECT *
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi""
                  ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceCapability"" AS ""dc""
                  ON ""d"".""device_id"" = ""dc"".""device_id""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp""
                  ON ""d"".""device_id"" = ""dcp"".""device_id""
              LEFT JOIN ""DeviceMemory"" AS ""dm""
                  ON ""d"".""device_id"" = ""dm"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""df""
                  ON ""d"".""device_id"" = ""df"".""device_id""
              WHERE ""d"".""device_id"" = @device_id";
        }

        /// <summary>
        /// The left join keeps the device row when no capability row exists, and "color_mono" then
        /// comes back null. An unknown device returns no row. "toner_pattern" is the value
        /// UpdateTonerInstallPatternInformation writes.
        /// </summary>
        internal override string SelectTonerStatus {
            get => @"SELECT d.""toner_pattern"", dc.""color_mono"" 
            FROM ""Device"" AS d
            LEFT JOIN ""DeviceCapability"" AS dc ON dc.""device_id"" = d.""device_id""
            WHERE d.""device_id"" = @device_id";
        }

        /// <summary>
        /// Latest toner levels for one device, joined with the container names held on "Device".
        /// The inner join returns nothing when the device has no toner rows.
        /// </summary>
        internal override string SelectCurrentDeviceConsumables {
            // When several toner rows share the newest "added_time", this ORDER BY does not decide
            // which of them FIRST (1) returns. Example: rows with "added_time" T1 < T2 return the
            // T2 row.
            get => @"SELECT FIRST (1) ""t"".""toner_level_black""
                  ,""t"".""toner_level_cyan""
                  ,""t"".""toner_level_magenta""
                  ,""t"".""toner_level_yellow""
                  ,""t"".""toner_level_waste""
                  ,""d"".""toner_container_name_black""
                  ,""d"".""toner_container_name_cyan""
                  ,""d"".""toner_container_name_magenta""
                  ,""d"".""toner_container_name_yellow""
                  ,""d"".""toner_container_name_waste""
                  ,""t"".""added_time""
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceToners"" AS ""t""
                  ON ""d"".""device_id"" = ""t"".""device_id""
              WHERE ""d"".""device_id"" = @device_id
              ORDER BY ""t"".""added_time"" DESC";
        }

        /// <summary>
        /// Returns one row per stored tag of the device, in no set order.
        /// </summary>
        internal override string SelectDeviceTags {
            get => @"SELECT ""tag""
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Removes every tag of one device in a single statement and touches no other device's
        /// rows.
        /// </summary>
        internal override string DeleteDeviceTags {
            get => @"DELETE
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// No column list is given. The values must follow the table's column order, "device_id"
        /// then "tag".
        /// </summary>
        internal override string InsertDeviceTagsTemplate {
            // Inserts one tag per run, so a device with three tags needs three runs. Repeating the
            // same pair adds another row unless the table itself forbids it.
            get => @"INSERT INTO ""DeviceTag""
              VALUES (@device_id, @tag)";
        }

        /// <summary>
        /// Reads only category and name, although InserOptionUnitTemplate also stores type and
        /// maximum capacity.
        /// </summary>
        internal override string SelectDeviceOptionUnits {
            get => @"SELECT ""unit_category""
                  ,""unit_name""
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Removes all option units of one device. There is no per-unit delete here.
        /// </summary>
        internal override string DeleteOptionUnits {
            get => @"DELETE
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Adds one option unit. There is no key check, so the same unit inserted twice is stored
        /// twice unless the table prevents it.
        /// </summary>
        internal override string InserOptionUnitTemplate {
            get => @"INSERT INTO ""DeviceOptionUnit""
                  (""device_id""
                  ,""unit_category""
                  ,""unit_name""
                  ,""type""
                  ,""max_capacity"")
              VALUES
                  (@device_id
                  ,@unit_category
                  ,@unit_name
                  ,@type
                  ,@max_capacity)";
        }

        /// <summary>
        /// Returns every stored panel message of the device, one row each, unordered.
        /// </summary>
        internal override string SelectPanelMessages {
            get => @"SELECT ""panel_message""
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Clears all panel messages of one device.
        /// </summary>
        internal override string DeletePanelMessages {
            get => @"DELETE
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Stores one message per run. Several messages need several runs, and duplicates are not
        /// filtered here.
        /// </summary>
        internal override string InsertPanelMessage {
            get => @"INSERT INTO ""DevicePanelMessage""
                  (""device_id""
                  ,""panel_message"")
              VALUES
                  (@device_id
                  ,@panel_message)";
        }

        /// <summary>
        /// Per-device application list. "device_id" is returned too, so the row shape matches the
        /// multi-device and all-devices variants, which use the same columns.
        /// </summary>
        internal override string SelectHyPASApplications {
            get => @"SELECT ""device_id""
                  ,""application_id""
                  ,""name""
                  ,""status""
                  ,""category""
                  ,""license""
                  ,""license_date""
                  ,""type""
                  ,""version""
                  ,""remaining_trial_counts""
                  ,""expiration_date_of_trial""
                  ,""application_state""
              FROM ""HyPAS""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Same columns for a list of devices. Rows come back unordered, so callers group them by
        /// "device_id".
        /// </summary>
        internal override string SelectHyPASApplicationsForMultipleDevices {
            get => @"SELECT ""device_id""
                  ,""application_id""
                  ,""name""
                  ,""status""
                  ,""category""
                  ,""license""
                  ,""license_date""
                  ,""type""
                  ,""version""
                  ,""remaining_trial_counts""
                  ,""expiration_date_of_trial""
                  ,""application_state""
              FROM ""HyPAS""
              WHERE ""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Reads the whole application table with no filter. The result holds one row for every
        /// stored application of every device.
        /// </summary>
        internal override string SelectAllHyPASApplications {
            get => @"SELECT ""device_id""
                  ,""application_id""
                  ,""name""
                  ,""status""
                  ,""category""
                  ,""license""
                  ,""license_date""
                  ,""type""
                  ,""version""
                  ,""remaining_trial_counts""
                  ,""expiration_date_of_trial""
                  ,""application_state""
              FROM ""HyPAS""";
        }

        /// <summary>
        /// Removes every application row of one device.
        /// </summary>
        internal override string DeleteHyPASApplications {
            get => @"DELETE
              FROM ""HyPAS""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Writes one application per run, with each column bound under its own name.
        /// </summary>
        internal override string InsertHyPASApplications {
            get =>
                @"INSERT INTO ""HyPAS""
                  (""device_id""
                  ,""application_id""
                  ,""name""
                  ,""status""
                  ,""category""
                  ,""license""
                  ,""license_date""
                  ,""type""
                  ,""version""
                  ,""remaining_trial_counts""
                  ,""expiration_date_of_trial""
                  ,""application_state"")
              VALUES
                  (@device_id
                  ,@application_id
                  ,@name
                  ,@status
                  ,@category
                  ,@license
                  ,@license_date
                  ,@type
                  ,@version
                  ,@remaining_trial_counts
                  ,@expiration_date_of_trial
                  ,@application_state)";
        }

        /// <summary>
        /// UPDATE OR INSERT keyed on ("device_id", "application_id"). Each device keeps one cached
        /// activation per application, and a repeat call overwrites it.
        /// </summary>
        internal override string InsertOrUpdateHyPASActivationCache {
            // A second device with the same application id gets its own cache row, because
            // "device_id" is part of the match.
            get => @"UPDATE OR INSERT INTO ""HyPASActivationCache""
				(""device_id""
				,""application_id""
				,""activation_key""
				,""is_official_license_type"")
			VALUES
                (@device_id
                ,@application_id
                ,@activation_key
                ,@is_official_license_type)
            MATCHING (""device_id"", ""application_id"");";
        }

        /// <summary>
        /// Returns the whole activation cache for every device, with all columns.
        /// </summary>
        internal override string SelectHyPASActivationCache {
            get => @"SELECT *
              FROM ""HyPASActivationCache""";
        }

        /// <summary>
        /// Returns every media input of one device with its name, size, type, capacity and level,
        /// unordered.
        /// </summary>
        internal override string SelectDeviceMediaInputs {
            get => @"SELECT ""media_name""
                  ,""media_size""
                  ,""media_type""
                  ,""media_capacity""
                  ,""media_level""
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Clears all media inputs of one device.
        /// </summary>
        internal override string DeleteMediaInputs {
            get => @"DELETE
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Adds one media input per run. Nothing here checks for an existing row with the same
        /// name.
        /// </summary>
        internal override string InserMediaInputTemplate {
            get => @"INSERT INTO ""DeviceMediaInput""
                  (""device_id""
                  ,""media_name""
                  ,""media_size""
                  ,""media_type""
                  ,""media_capacity""
                  ,""media_level"")
              VALUES
                  (@device_id
                  ,@media_name
                  ,@media_size
                  ,@media_Type
                  ,@media_capacity
                  ,@media_level)";
        }

        /// <summary>
        /// Upsert done by hand: UPDATE first, then INSERT only when the update matched no row.
        /// Without the row_count check, a second poll would either fail on a duplicate key or add a
        /// second memory row per device.
        /// </summary>
        internal override string InsertOrUpdateDeviceMemory {
            // The parameter names mix camelCase and snake_case, for example deviceId, totalMemory
            // and hddSsdFreeSpace. Callers must bind exactly these names, which differ from the
            // column names they fill.
            get => @"EXECUTE BLOCK
                  (deviceId VARCHAR(64) = @deviceId
                  ,totalMemory INTEGER = @totalMemory
                  ,total_memory_used_size INTEGER = @total_memory_used_size
                  ,total_memory_write_protect BOOLEAN = @total_memory_write_protect
                  ,hddSsdFreeSpace INTEGER = @hddSsdFreeSpace
                  ,hdd_ssd_capacity INTEGER = @hdd_ssd_capacity
                  ,memoryCardFreeSpace INTEGER = @memoryCardFreeSpace
                  ,memory_card_capacity INTEGER = @memory_card_capacity
                  ,memory_card_used_size INTEGER = @memory_card_used_size
                  ,memory_card_write_protect BOOLEAN = @memory_card_write_protect
                  ,optionRomCapacity INTEGER = @optionRomCapacity
                  ,ramDisk BOOLEAN = @ramDisk
                  ,ramDiskCapacity INTEGER = @ramDiskCapacity
                  ,ram_disk_used_size INTEGER = @ram_disk_used_size
                  ,ram_disk_write_protect BOOLEAN = @ram_disk_write_protect
                  ,sd_card_free_space INTEGER = @sd_card_free_space
                  ,sd_card_capacity INTEGER = @sd_card_capacity
                  ,sd_card_used_size INTEGER = @sd_card_used_size
                  ,sd_card_write_protect BOOLEAN = @sd_card_write_protect
                  ,hdd_capacity INTEGER = @hdd_capacity
                  ,hdd_used_size INTEGER = @hdd_used_size
                  ,hdd_write_protect BOOLEAN = @hdd_write_protect
                  ,ssd_capacity INTEGER = @ssd_capacity
                  ,ssd_used_size INTEGER = @ssd_used_size
                  ,ssd_write_protect BOOLEAN = @ssd_write_protect
                  ,usb_capacity INTEGER = @usb_capacity
                  ,usb_used_size INTEGER = @usb_used_size
                  ,usb_write_protect BOOLEAN = @usb_write_protect)
              AS
              BEGIN
                  UPDATE ""DeviceMemory""
                  SET ""total_memory"" = :totalMemory
                      ,""total_memory_used_size"" = :total_memory_used_size
                      ,""total_memory_write_protect"" = :total_memory_write_protect
                      ,""hdd_ssd_free_space"" = :hddSsdFreeSpace
                      ,""hdd_ssd_capacity"" = :hdd_ssd_capacity
                      ,""memory_card_free_space"" = :memoryCardFreeSpace
                      ,""memory_card_capacity"" = :memory_card_capacity
                      ,""memory_card_used_size"" = :memory_card_used_size
                      ,""memory_card_write_protect"" = :memory_card_write_protect
                      ,""option_rom_capacity"" = :optionRomCapacity
                      ,""ram_disk"" = :ramDisk
                      ,""ram_disk_capacity"" = :ramDiskCapacity
                      ,""ram_disk_used_size"" = :ram_disk_used_size
                      ,""ram_disk_write_protect"" = :ram_disk_write_protect
                      ,""sd_card_free_space"" = :sd_card_free_space
                      ,""sd_card_capacity"" = :sd_card_capacity
                      ,""sd_card_used_size"" = :sd_card_used_size
                      ,""sd_card_write_protect"" = :sd_card_write_protect
                      ,""hdd_capacity"" = :hdd_capacity
                      ,""hdd_used_size"" = :hdd_used_size
                      ,""hdd_write_protect"" = :hdd_write_protect
                      ,""ssd_capacity"" = :ssd_capacity
                      ,""ssd_used_size"" = :ssd_used_size
                      ,""ssd_write_protect"" = :ssd_write_protect
                      ,""usb_capacity"" = :usb_capacity
                      ,""usb_used_size"" = :usb_used_size
                      ,""usb_write_protect"" = :usb_write_protect
                  WHERE ""device_id"" = :deviceId;
                  
                  IF (row_count = 0) THEN
                      INSERT INTO ""DeviceMemory""
                          (""device_id""
                          ,""total_memory""
                          ,""total_memory_used_size""
                          ,""total_memory_write_protect""
                          ,""hdd_ssd_free_space""
                          ,""hdd_ssd_capacity""
                          ,""memory_card_free_space""
                          ,""memory_card_capacity""
                          ,""memory_card_used_size""
                          ,""memory_card_write_protect""
                          ,""option_rom_capacity""
                          ,""ram_disk""
                          ,""ram_disk_capacity""
                          ,""ram_disk_used_size""
                          ,""ram_disk_write_protect""
                          ,""sd_card_free_space""
                          ,""sd_card_capacity""
                          ,""sd_card_used_size""
                          ,""sd_card_write_protect""
                          ,""hdd_capacity""
                          ,""hdd_used_size""
                          ,""hdd_write_protect""
                          ,""ssd_capacity""
                          ,""ssd_used_size""
                          ,""ssd_write_protect""
                          ,""usb_capacity""
                          ,""usb_used_size""
                          ,""usb_write_protect"")
                      VALUES
                          (:deviceId
                          ,:totalMemory
                          ,:total_memory_used_size
                          ,:total_memory_write_protect
                          ,:hddSsdFreeSpace
                          ,:hdd_ssd_capacity
                          ,:memoryCardFreeSpace
                          ,:memory_card_capacity
                          ,:memory_card_used_size
                          ,:memory_card_write_protect
                          ,:optionRomCapacity
                          ,:ramDisk
                          ,:ramDiskCapacity
                          ,:ram_disk_used_size
                          ,:ram_disk_write_protect
                          ,:sd_card_free_space
                          ,:sd_card_capacity
                          ,:sd_card_used_size
                          ,:sd_card_write_protect
                          ,:hdd_capacity
                          ,:hdd_used_size
                          ,:hdd_write_protect
                          ,:ssd_capacity
                          ,:ssd_used_size
                          ,:ssd_write_protect
                          ,:usb_capacity
                          ,:usb_used_size
                          ,:usb_write_protect);
              END;";
        }

        /// <summary>
        /// Writes the four wireless fields and "host_name" together. A caller that only has
        /// wireless data must still bind the current host name, since a null would overwrite it.
        /// SetNotConnectedForWifi is the narrower reset.
        /// </summary>
        internal override string UpdateDeviceBaseInfo {
            get => @"UPDATE ""DeviceBaseInfo""
                  SET ""wifi_supported"" = @wifi_supported
                      ,""connection_status"" = @connection_status
                      ,""network_name"" = @network_name
                      ,""signal_strength"" = @signal_strength
                      ,""host_name"" = @host_name
                  WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Reads back the four wireless fields written by UpdateDeviceBaseInfo. "host_name" is not
        /// included.
        /// </summary>
        internal override string SelectWirelessProperties {
            get => @"SELECT ""wifi_supported"", ""connection_status"", ""network_name"", ""signal_strength"" FROM ""DeviceBaseInfo""
      WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// UPDATE OR INSERT keyed on "device_id" gives exactly one firmware row per device. Every
        /// column in the list is overwritten on each call, so a null passed in clears the stored
        /// value.
        /// </summary>
        internal override string InsertOrUpdateDeviceFirmware {
            // Because the match is on "device_id" alone, a device has at most one firmware row
            // afterwards, so SelectDeviceFirmwares returns zero or one row.
            get => @"UPDATE OR INSERT INTO ""DeviceFirmware""
				(""device_id""
				,""system_firmware""
				,""scanner_firmware""
				,""fax_firmware_port1""
				,""fax_firmware_port2""
				,""panel_firmware""
				,""nic_firmware""
				,""hypas_emd_firmware""
				,""browser_firmware""
				,""engine_firmware""
				,""enhancement_package""
				,""color1_firmware""
				,""color2_firmware""
				,""fax_system_firmware""
				,""motor_firmware""
				,""highvolt_firmware""
				,""mailbox3000_firmware""
				,""finisher1000_firmware""
				,""finisher3000_mainframe_firmware""
				,""feeder3000_firmware""
				,""sleep_firmware""
				,""panel_optional_language_fw""
				,""optional_languages_firmware""
				,""panel_dictionary_firmware""
				,""feeder500_firmware""
				,""finisher3000_middle_firmware""
				,""color_table1_for_copy_firmware""
				,""color_table2_for_copy_firmware""
				,""solution_firmware""
				,""document_processor_firmware""
				,""feeder500_ex_firmware""
				,""subpanel_firmware""
				,""ocr_firmware""
				,""ecm_firmware""
				,""finisher300_inner_firmware""
				,""feeder_common_firmware""
				,""finisher10003000_main_firmware""
				,""optional_cassette2_firmware""
				,""optional_cassette3_firmware""
				,""optional_cassette4_firmware""
                ,""product_line_platform""
                ,""extension_service_platform""
                ,""common_basic_app""
                ,""system_setting_app""
                ,""maintenance_app""
                ,""copy_app""
                ,""print_app""
                ,""send_app""
                ,""box_app""
                ,""fax_app""
                ,""web_page_app""
                ,""auth_app""
                ,""panel_control_system_app""
                ,""service_cooperation_app""
                ,""package_version_info""
				,""firmware_fromtable""
                ,""firmware_details_fromtable"")
			VALUES
                (@device_id
                ,@system_firmware
                ,@scanner_firmware
                ,@fax_firmware_port1
                ,@fax_firmware_port2
                ,@panel_firmware
                ,@nic_firmware
                ,@hypas_emd_firmware
                ,@browser_firmware
                ,@engine_firmware
                ,@enhancement_package
                ,@color1_firmware
                ,@color2_firmware
                ,@fax_system_firmware
                ,@motor_firmware
                ,@highvolt_firmware
                ,@mailbox3000_firmware
                ,@finisher1000_firmware
                ,@finisher3000_mainframe_firmware
                ,@feeder3000_firmware
                ,@sleep_firmware
                ,@panel_optional_language_fw
                ,@optional_languages_firmware
                ,@panel_dictionary_firmware
                ,@feeder500_firmware
                ,@finisher3000_middle_firmware
                ,@color_table1_for_copy_firmware
                ,@color_table2_for_copy_firmware
                ,@solution_firmware
                ,@document_processor_firmware
                ,@feeder500_ex_firmware
                ,@subpanel_firmware
                ,@ocr_firmware
                ,@ecm_firmware
                ,@finisher300_inner_firmware
                ,@feeder_common_firmware
                ,@finisher10003000_main_firmware
                ,@optional_cassette2_firmware
                ,@optional_cassette3_firmware
                ,@optional_cassette4_firmware
                ,@product_line_platform
                ,@extension_service_platform
                ,@common_basic_app
                ,@system_setting_app
                ,@maintenance_app
                ,@copy_app
                ,@print_app
                ,@send_app
                ,@box_app
                ,@fax_app
                ,@web_page_app
                ,@auth_app
                ,@panel_control_system_app
                ,@service_cooperation_app
                ,@package_version_info
                ,@firmware_fromtable
                ,@firmware_details_fromtable)
            MATCHING (""device_id"");";
        }

        /// <summary>
        /// Returns the whole firmware row, or nothing when no firmware has been stored for the
        /// device yet.
        /// </summary>
        internal override string SelectDeviceFirmwares {
            get => @"SELECT *
              FROM ""DeviceFirmware""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Includes the finisher, fiery, sleep-level and writable columns that
        /// InserOrUpdateDeviceCapabilities never sets. Their values come from whatever earlier
        /// write stored them, such as InsertDeviceQuery for the two writable flags.
        /// </summary>
        internal override string SelectDeviceCapabilities {
            get => @"SELECT ""device_id""
                        ,""color_mono""
                        ,""support_duplexer""
                        ,""support_hdd_ssd""
                        ,""support_scanner""
                        ,""support_fax""
                        ,""support_staple""
                        ,""support_punch""
                        ,""support_address_book""
                        ,""support_document_box""
                        ,""support_user_list""
                        ,""support_job_log""
                        ,""support_finisher""
                        ,""support_fiery""
                        ,""sleep_level""
                        ,""is_scan_extension_activated""
                        ,""is_pdf_searchable""
                        ,""is_optional_hdd_installed""
                        ,""is_ssl_supported""
                        ,""is_ssl_enabled""
                        ,""is_location_writable""
                        ,""is_asset_number_writable""
            FROM ""DeviceCapability""
            WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Same manual upsert as InsertOrUpdateDeviceMemory: update the capability row, and insert
        /// one only if none matched. "support_finisher", "support_fiery", "sleep_level" and the two
        /// writable flags are not handled here, so they keep their previous or default values.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilities {
            // Worked case: on the first poll the UPDATE touches 0 rows, so row_count is 0 and the
            // INSERT runs. On the next poll the UPDATE touches the existing row, row_count is 1,
            // and no second row is added. row_count always refers to the UPDATE directly before
            // it.
            get => @"EXECUTE BLOCK
                  (device_id VARCHAR(64) = @device_id
                  ,color_mono BOOLEAN = @color_mono
                  ,support_duplexer BOOLEAN = @support_duplexer
                  ,support_hdd_ssd BOOLEAN = @support_hdd_ssd
                  ,support_scanner BOOLEAN = @support_scanner
                  ,support_fax BOOLEAN = @support_fax
                  ,support_staple BOOLEAN = @support_staple
                  ,support_punch BOOLEAN = @support_punch
                  ,support_address_book BOOLEAN = @support_address_book
                  ,support_document_box BOOLEAN = @support_document_box
                  ,support_user_list BOOLEAN = @support_user_list
                  ,support_job_log BOOLEAN = @support_job_log
                  ,is_scan_extension_activated BOOLEAN = @is_scan_extension_activated
                  ,is_pdf_searchable BOOLEAN = @is_pdf_searchable
                  ,is_optional_hdd_installed BOOLEAN = @is_optional_hdd_installed
                  ,is_ssl_supported BOOLEAN = @is_ssl_supported
                  ,is_ssl_enabled BOOLEAN = @is_ssl_enabled)
              AS
              BEGIN
                  UPDATE ""DeviceCapability""
                  SET ""color_mono"" = :color_mono
                      ,""support_duplexer"" = :support_duplexer
                      ,""support_hdd_ssd"" = :support_hdd_ssd
                      ,""support_scanner"" = :support_scanner
                      ,""support_fax"" = :support_fax
                      ,""support_staple"" = :support_staple
                      ,""support_punch"" = :support_punch
                      ,""support_address_book"" = :support_address_book
                      ,""support_document_box"" = :support_document_box
                      ,""support_user_list"" = :support_user_list
                      ,""support_job_log"" = :support_job_log
                      ,""is_scan_extension_activated"" = :is_scan_extension_activated
                      ,""is_pdf_searchable"" = :is_pdf_searchable
                      ,""is_optional_hdd_installed"" = :is_optional_hdd_installed
                      ,""is_ssl_supported"" = :is_ssl_supported
                      ,""is_ssl_enabled"" = :is_ssl_enabled
                  WHERE ""device_id"" = :device_id;
                  
                  IF (row_count = 0) THEN
                      INSERT INTO ""DeviceCapability""
                          (""device_id""
                          ,""color_mono""
                          ,""support_duplexer""
                          ,""support_hdd_ssd""
                          ,""support_scanner""
                          ,""support_fax""
                          ,""support_staple""
                          ,""support_punch""
                          ,""support_address_book""
                          ,""support_document_box""
                          ,""support_user_list""
                          ,""support_job_log""
                          ,""is_scan_extension_activated""
                          ,""is_pdf_searchable""
                          ,""is_optional_hdd_installed""
                          ,""is_ssl_supported""
                          ,""is_ssl_enabled"")
                      VALUES
                          (:device_id
                          ,:color_mono
                          ,:support_duplexer
                          ,:support_hdd_ssd
                          ,:support_scanner
                          ,:support_fax
                          ,:support_staple
                          ,:support_punch
                          ,:support_address_book
                          ,:support_document_box
                          ,:support_user_list
                          ,:support_job_log
                          ,:is_scan_extension_activated
                          ,:is_pdf_searchable
                          ,:is_optional_hdd_installed
                          ,:is_ssl_supported
                          ,:is_ssl_enabled);
              END;";
        }

        /// <summary>
        /// Gateway upsert for capabilities, with SMALLINT flags. An existing row gets only the two
        /// extension flags, the optional HDD flag and "is_ssl_enabled" refreshed. The full set is
        /// written only when the row is first created.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilitiesGateway {
            // On an existing row, "color_mono" and the support flags keep their first stored
            // values here. Only InserOrUpdateDeviceCapabilities changes them later.
            get => @"EXECUTE BLOCK
                  (device_id VARCHAR(64) = @device_id
                  ,color_mono SMALLINT = @color_mono
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_scanner SMALLINT = @support_scanner
                  ,support_fax SMALLINT = @support_fax
                  ,support_staple SMALLINT = @support_staple
                  ,support_punch SMALLINT = @support_punch
                  ,support_address_book SMALLINT = @support_address_book
                  ,support_document_box SMALLINT = @support_document_box
                  ,support_user_list SMALLINT = @support_user_list
                  ,support_job_log SMALLINT = @support_job_log
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,is_ssl_supported SMALLINT = @is_ssl_supported
                  ,is_ssl_enabled SMALLINT = @is_ssl_enabled)
              AS
              BEGIN
                  UPDATE ""DeviceCapability""
                  SET ""is_scan_extension_activated"" = :is_scan_extension_activated
                      ,""is_pdf_searchable"" = :is_pdf_searchable
                      ,""is_optional_hdd_installed"" = :is_optional_hdd_installed
                      ,""is_ssl_enabled"" = :is_ssl_enabled
                  WHERE ""device_id"" = :device_id;
                  
                  IF (row_count = 0) THEN
                      INSERT INTO ""DeviceCapability""
                          (""device_id""
                          ,""color_mono""
                          ,""support_duplexer""
                          ,""support_hdd_ssd""
                          ,""support_scanner""
                          ,""support_fax""
                          ,""support_staple""
                          ,""support_punch""
                          ,""support_address_book""
                          ,""support_document_box""
                          ,""support_user_list""
                          ,""support_job_log""
                          ,""is_scan_extension_activated""
                          ,""is_pdf_searchable""
                          ,""is_optional_hdd_installed""
                          ,""is_ssl_supported""
                          ,""is_ssl_enabled"")
                      VALUES
                          (:device_id
                          ,:color_mono
                          ,:support_duplexer
                          ,:support_hdd_ssd
                          ,:support_scanner
                          ,:support_fax
                          ,:support_staple
                          ,:support_punch
                          ,:support_address_book
                          ,:support_document_box
                          ,:support_user_list
                          ,:support_job_log
                          ,:is_scan_extension_activated
                          ,:is_pdf_searchable
                          ,:is_optional_hdd_installed
                          ,:is_ssl_supported
                          ,:is_ssl_enabled);
              END;";
        }

        /// <summary>
        /// A view counts as custom only when its folder has "is_custom_folder" = 1.
        /// </summary>
        internal override string IsViewCustom {
            // Returns the view id for a custom view. Both a view in a non-custom folder and an
            // unknown id give an empty result.
            get => @"SELECT ""DeviceListView"".""view_id""
              FROM ""DeviceListFolder""
              INNER JOIN ""DeviceListView""
                  ON ""DeviceListFolder"".""folder_id"" = ""DeviceListView"".""folder_id""
              WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = @viewId";
        }

        /// <summary>
        /// Shared FROM clause for the paged device list. "Device" is inner-joined to
        /// "DeviceBaseInfo", so only devices present in both tables are listed. Every other table
        /// is left-joined, so devices without capability, connection, memory, firmware, counter or
        /// toner rows still appear, with nulls in those columns.
        /// </summary>
        internal override string FromTablesQueryPart {
            // Per device, "dcnt" and "dt" keep only the row with the highest "id" from the counter
            // and toner histories. "average_toner_level" counts a null level as 0 and divides by
            // 4: levels 80, null, 40 and 20 give 140 / 4 = 35. "tpr" takes the smallest non-null
            // exchange period: 30, 12, null and 45 give 12. The "DeviceTag" join yields one row
            // per tag, so a device with three tags repeats three times. The certificate subqueries
            // count matched certificates, with 0 when none, and take the earliest expiry, falling
            // back to a fixed literal date.
            get => @"FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" as ""dbi""
                  ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceCapability"" AS ""dc""
                  ON ""d"".""device_id"" = ""dc"".""device_id""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp""
                  ON ""d"".""device_id"" = ""dcp"".""device_id""
              LEFT JOIN ""DeviceMemory"" AS ""dm""
                  ON ""d"".""device_id"" = ""dm"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""df""
                  ON ""d"".""device_id"" = ""df"".""device_id""
              LEFT JOIN
                  (
                    SELECT *
                    FROM ""DeviceCounter"" AS ""devCnt-All""
                    INNER JOIN
                         (
                           SELECT max(""id"") AS ""devCntMaxId"", ""device_id"" AS ""devCntGrouppedDeviceId""
                           FROM ""DeviceCounter""
                           GROUP BY ""devCntGrouppedDeviceId""
                         ) AS ""devCnt-Max""
                         ON ""devCnt-All"".""id"" = ""devCnt-Max"".""devCntMaxId""
                  ) AS ""dcnt""
                  ON ""d"".""device_id"" = ""dcnt"".""devCntGrouppedDeviceId""
              LEFT JOIN
                  (
                    SELECT ""devToners-All"".*, ""devToners-Max"".*
                      ,((COALESCE(""toner_level_black"", 0) + COALESCE(""toner_level_cyan"", 0) + COALESCE(""toner_level_yellow"", 0) + COALESCE(""toner_level_magenta"", 0)) / 4) AS ""average_toner_level""
                    FROM ""DeviceToners"" AS ""devToners-All""
                    INNER JOIN
                         (
                           SELECT max(""id"") AS ""devTonersMaxId"", ""device_id"" AS ""devTonersGrouppedDeviceId""
                           FROM ""DeviceToners""
                           GROUP BY ""devTonersGrouppedDeviceId""
                         ) AS ""devToners-Max""
                         ON ""devToners-All"".""id"" = ""devToners-Max"".""devTonersMaxId""
                  ) AS ""dt""
                  ON ""d"".""device_id"" = ""dt"".""devTonersGrouppedDeviceId""
              LEFT JOIN ""DeviceTag"" AS ""dtag""
                  ON ""d"".""device_id"" = ""dtag"".""device_id""
              LEFT JOIN
                  (SELECT MIN(""ton_pred"") AS ""toner_prediction"", ""device_id"" FROM 
                    	    (SELECT ""device_id"", ""toner_exch_perd_black"" AS ""ton_pred"" FROM ""Device"" UNION ALL
                    	    SELECT ""device_id"", ""toner_exch_perd_cyan"" AS ""ton_pred"" FROM ""Device"" UNION ALL
                    	    SELECT ""device_id"", ""toner_exch_perd_yellow"" AS ""ton_pred"" FROM ""Device"" UNION ALL
                    		SELECT ""device_id"", ""toner_exch_perd_magenta"" AS ""ton_pred"" FROM ""Device"")
                   GROUP BY ""device_id""
                  ) AS ""tpr""
                  ON ""d"".""device_id"" = ""tpr"".""device_id""

                LEFT JOIN
	                (SELECT ""device_id"", COALESCE((
		                SELECT COUNT(*) 
		                FROM ""DeviceCertificates"" dc
			                INNER JOIN ""SCEPCertificatesDevice"" scd
				                ON dc.""thumbprint"" = scd.""cert_id"" AND dc.""device_id"" = scd.""device_id""
		                WHERE dc.""device_id"" = devc.""device_id""
	                ) ,0) AS ""enrolled_certificates_count""
	                FROM ""Device"" devc) devc1
		                ON devc1.""device_id"" = ""d"".""device_id""

                LEFT JOIN
	                (SELECT ""device_id"", COALESCE((
		                SELECT MIN(dc.""expiration_date"")
		                FROM ""DeviceCertificates"" dc
			                INNER JOIN ""SCEPCertificatesDevice"" scd
				                ON dc.""thumbprint"" = scd.""cert_id"" AND dc.""device_id"" = scd.""device_id""
		                WHERE dc.""device_id"" = devc.""device_id""
	                ), '1900-01-01') AS ""enrolled_certificates_min_date""
	                FROM ""Device"" devc) devc2
		                ON devc2.""device_id"" = ""d"".""device_id""
";
        }

        internal override string SelectDeviceAlerts {
            get => @"SELECT *
              FROM (
                  SELECT *
                  FROM ""DeviceAlerts""
                  WHERE ""device_id"" = @device_id AND ""is_completed"" = 0
                  
                  UNION ALL
                  
                  SELECT * FROM (
                      SELECT FIRST (@maximum_completed_alerts) *
                      FROM ""DeviceAlerts""
                      WHERE ""device_id"" = @device_id AND ""is_completed"" = 1
                        ORDER BY ""receive_time"" DESC) as alert
                  )
              ORDER BY ""receive_time"" DESC";
        }

        /// <summary>
        /// Closes every open alert of the device with the same end time. Alerts that are already
        /// completed keep their original end time.
        /// </summary>
        internal override string SetAllCompletedDeviceAlerts {
            // A device with no open alerts updates zero rows, which is not an error.
            get => @"UPDATE ""DeviceAlerts""
              SET ""is_completed"" = 1,
                  ""end_time"" = @end_time
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";
        }

        /// <summary>
        /// Closes only open alerts matching all six identifying fields. An alert differing in any
        /// of them, such as another "location", stays open. A null value in the alert or the
        /// parameter never matches with =.
        /// </summary>
        internal override string SetSpecialCompletedDeviceAlerts {
            // Several open rows with the same six values are all closed by one run.
            get => @"UPDATE ""DeviceAlerts""
              SET ""is_completed"" = 1,
                  ""end_time"" = @end_time
              WHERE ""device_id"" = @device_id
                  AND ""severity_level"" = @severity_level
                  AND ""training_level"" = @training_level
                  AND ""group"" = @group
                  AND ""group_index"" = @group_index
                  AND ""location"" = @location
                  AND ""code"" = @code
                  AND ""is_completed"" = 0";
        }

        /// <summary>
        /// The caller supplies "is_completed" and "end_time", so an alert can be stored already
        /// closed. SetAllCompletedDeviceAlerts and SetSpecialCompletedDeviceAlerts only change rows
        /// whose flag is 0.
        /// </summary>
        internal override string InsertDeviceAlerts {
            get => @"INSERT INTO ""DeviceAlerts""
                  (""device_id""
                  ,""is_completed""
                  ,""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""code_decoded""
                  ,""decoded_parameter""
                  ,""description""
                  ,""receive_time""
                  ,""end_time""
                  ,""total_pages""
                  ,""sys_up_time"")
              VALUES
                  (@device_id
                  ,@is_completed
                  ,@severity_level
                  ,@training_level
                  ,@group
                  ,@group_index
                  ,@location
                  ,@code
                  ,@code_decoded
                  ,@decoded_parameter
                  ,@description
                  ,@receive_time
                  ,@end_time
                  ,@total_pages
                  ,@sys_up_time)";
        }

        /// <summary>
        /// Returns open alerts of one device without their decoded code or decoded parameter.
        /// SelectFullAllCurrentDeviceAlerts returns every column for the same rows.
        /// </summary>
        internal override string SelectAllCurrentDeviceAlerts {
            get => @"SELECT ""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""description""
                  ,""receive_time""
                  ,""end_time""
                  ,""total_pages""
                  ,""sys_up_time""
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";
        }

        /// <summary>
        /// Same open-alert filter with every column, unordered.
        /// </summary>
        internal override string SelectFullAllCurrentDeviceAlerts {
            get => @"SELECT *
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";
        }

        /// <summary>
        /// Returns the full toner history in no set order. Callers that need time order sort by
        /// "added_time" themselves.
        /// </summary>
        internal override string SelectHistoryTonersQuery {
            get => @"SELECT *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id";
        }

        internal override string SelectHistoryTonerBySpecificPeriod {
            get =>
                @"SELECT *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id AND CAST(DATEADD(day, @days_shift, ""added_time"") AS DATE) >= CAST(CURRENT_TIMESTAMP AS DATE)";
        }

        /// <summary>
        /// "Last" here means highest "id". SelectCurrentDeviceConsumables and SelectTonersGateway
        /// order by "added_time" instead, and UpdateToners can change "added_time" on an old row,
        /// so the two can return different rows.
        /// </summary>
        internal override string SelectLastToners {
            // A device with no toner rows gives an empty result rather than a row of nulls.
            get => @"SELECT FIRST (1) *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id
              ORDER BY ""id"" DESC";
        }

        internal override string SelectTonersForDay {
            get =>
                @"SELECT FIRST (1) *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id AND CAST(""added_time"" AS DATE) = CAST(@for_day AS DATE)
              ORDER BY ""id"" DESC";
        }

        /// <summary>
        /// Plain toner snapshot with levels only. "value_updated" and the usage columns that
        /// InsertTonersGateway fills are not listed, so they stay null or take their column
        /// defaults.
        /// </summary>
        internal override string InsertToners {
            get => @"INSERT INTO ""DeviceToners""
                  (""device_id""
                  ,""added_time""
                  ,""toner_level_black""
                  ,""toner_level_cyan""
                  ,""toner_level_yellow""
                  ,""toner_level_magenta""
                  ,""toner_level_waste"")
              VALUES
                  (@device_id
                  ,@added_time
                  ,@toner_level_black
                  ,@toner_level_cyan
                  ,@toner_level_yellow
                  ,@toner_level_magenta
                  ,@toner_level_waste)";
        }

        /// <summary>
        /// Rewrites the levels and "added_time" of one snapshot chosen by "id". The device it
        /// belongs to cannot change. A new "added_time" can move the row in queries that order by
        /// that column, such as SelectCurrentDeviceConsumables.
        /// </summary>
        internal override string UpdateToners {
            get => @"UPDATE ""DeviceToners""
              SET 
                ""toner_level_black"" = @toner_level_black,
                ""toner_level_cyan"" = @toner_level_cyan,
                ""toner_level_yellow"" = @toner_level_yellow,
                ""toner_level_magenta"" = @toner_level_magenta,
                ""toner_level_waste"" = @toner_level_waste,
                ""added_time"" = @added_time
              WHERE ""id"" = @id";
        }

        /// <summary>
        /// The "toner_unknown_*" columns are filled from parameters named "is_toner_unknown_*", so
        /// callers bind the is_ names. Every other parameter matches its column. "value_updated" is
        /// written only here, at insert time.
        /// </summary>
        internal override string InsertTonersGateway {
            get =>
                @"INSERT INTO ""DeviceToners""
               (""device_id""
		       ,""added_time""
               ,""value_updated""
               ,""toner_level_black""
               ,""toner_level_cyan""
               ,""toner_level_yellow""
               ,""toner_level_magenta""
               ,""toner_level_waste""
               ,""period_start_date""
               ,""period_end_date""
               ,""total_black_total_avg""
               ,""total_black_total_usage""
               ,""total_black_color_avg""
               ,""total_black_color_usage""
               ,""total_black_monochrome_avg""
               ,""total_black_monochrome_usage""
               ,""total_cyan_avg""
               ,""total_cyan_usage""
               ,""total_magenta_avg""
               ,""total_magenta_usage""
               ,""total_yellow_avg""
               ,""total_yellow_usage""
               ,""copy_black_total_avg""
               ,""copy_black_total_usage""
               ,""copy_black_color_avg""
               ,""copy_black_color_usage""
               ,""copy_black_monochrome_avg""
               ,""copy_black_monochrome_usage""
               ,""copy_cyan_avg""
               ,""copy_cyan_usage""
               ,""copy_magenta_avg""
               ,""copy_magenta_usage""
               ,""copy_yellow_avg""
               ,""copy_yellow_usage""
               ,""printer_black_total_avg""
               ,""printer_black_total_usage""
               ,""printer_black_color_avg""
               ,""printer_black_color_usage""
               ,""printer_black_monochrome_avg""
               ,""printer_black_monochrome_usage""
               ,""printer_cyan_avg""
               ,""printer_cyan_usage""
               ,""printer_magenta_avg""
               ,""printer_magenta_usage""
               ,""printer_yellow_avg""
               ,""printer_yellow_usage""
               ,""fax_black_total_avg""
               ,""fax_black_total_usage""
               ,""fax_black_color_avg""
               ,""fax_black_color_usage""
               ,""fax_black_monochrome_avg""
               ,""fax_black_monochrome_usage""
               ,""fax_cyan_avg""
               ,""fax_cyan_usage""
               ,""fax_magenta_avg""
               ,""fax_magenta_usage""
               ,""fax_yellow_avg""
               ,""fax_yellow_usage""
               ,""max_capacity_black""
               ,""max_capacity_cyan""
               ,""max_capacity_yellow"" 
               ,""max_capacity_magenta""
               ,""toner_unknown_black""
               ,""toner_unknown_cyan""
               ,""toner_unknown_yellow"" 
               ,""toner_unknown_magenta""
               ,""toner_index_black""
               ,""toner_index_cyan""
               ,""toner_index_yellow""
               ,""toner_index_magenta"")
         VALUES
               (@device_id
		       ,@added_time
               ,@value_updated
               ,@toner_level_black
               ,@toner_level_cyan
               ,@toner_level_yellow
               ,@toner_level_magenta
               ,@toner_level_waste
               ,@period_start_date
               ,@period_end_date
               ,@total_black_total_avg
               ,@total_black_total_usage
               ,@total_black_color_avg
               ,@total_black_color_usage
               ,@total_black_monochrome_avg
               ,@total_black_monochrome_usage
               ,@total_cyan_avg
               ,@total_cyan_usage
               ,@total_magenta_avg
               ,@total_magenta_usage
               ,@total_yellow_avg
               ,@total_yellow_usage
               ,@copy_black_total_avg
               ,@copy_black_total_usage
               ,@copy_black_color_avg
               ,@copy_black_color_usage
               ,@copy_black_monochrome_avg
               ,@copy_black_monochrome_usage
               ,@copy_cyan_avg
               ,@copy_cyan_usage
               ,@copy_magenta_avg
               ,@copy_magenta_usage
               ,@copy_yellow_avg
               ,@copy_yellow_usage
               ,@printer_black_total_avg
               ,@printer_black_total_usage
               ,@printer_black_color_avg
               ,@printer_black_color_usage
               ,@printer_black_monochrome_avg
               ,@printer_black_monochrome_usage
               ,@printer_cyan_avg
               ,@printer_cyan_usage
               ,@printer_magenta_avg
               ,@printer_magenta_usage
               ,@printer_yellow_avg
               ,@printer_yellow_usage
               ,@fax_black_total_avg
               ,@fax_black_total_usage
               ,@fax_black_color_avg
               ,@fax_black_color_usage
               ,@fax_black_monochrome_avg
               ,@fax_black_monochrome_usage
               ,@fax_cyan_avg
               ,@fax_cyan_usage
               ,@fax_magenta_avg
               ,@fax_magenta_usage
               ,@fax_yellow_avg
               ,@fax_yellow_usage
               ,@max_capacity_black
               ,@max_capacity_cyan
               ,@max_capacity_yellow 
               ,@max_capacity_magenta
               ,@is_toner_unknown_black
               ,@is_toner_unknown_cyan
               ,@is_toner_unknown_yellow 
               ,@is_toner_unknown_magenta
               ,@toner_index_black
               ,@toner_index_cyan
               ,@toner_index_yellow
               ,@toner_index_magenta)";
        }

        /// <summary>
        /// Overwrites an existing toner snapshot by "id". "value_updated" is not changed here, so
        /// it still holds the value from the insert.
        /// </summary>
        internal override string UpdateTonersGateway {
            // Parameters use the same is_toner_unknown names as InsertTonersGateway, so one
            // parameter set fits both statements.
            get =>
                @"UPDATE ""DeviceToners""
                      SET 
                        ""toner_level_black"" = @toner_level_black,
                        ""toner_level_cyan"" = @toner_level_cyan,
                        ""toner_level_yellow"" = @toner_level_yellow,
                        ""toner_level_magenta"" = @toner_level_magenta,
                        ""toner_level_waste"" = @toner_level_waste,
                        ""period_start_date"" = @period_start_date,
                        ""period_end_date"" = @period_end_date,
                        ""total_black_total_avg"" = @total_black_total_avg,
                        ""total_black_total_usage"" = @total_black_total_usage,
                        ""total_black_color_avg"" = @total_black_color_avg,
                        ""total_black_color_usage"" = @total_black_color_usage,
                        ""total_black_monochrome_avg"" = @total_black_monochrome_avg,
                        ""total_black_monochrome_usage"" = @total_black_monochrome_usage,
                        ""total_cyan_avg"" = @total_cyan_avg,
                        ""total_cyan_usage"" = @total_cyan_usage,
                        ""total_magenta_avg"" = @total_magenta_avg,
                        ""total_magenta_usage"" = @total_magenta_usage,
                        ""total_yellow_avg"" = @total_yellow_avg,
                        ""total_yellow_usage"" = @total_yellow_usage,
                        ""copy_black_total_avg"" = @copy_black_total_avg,
                        ""copy_black_total_usage"" = @copy_black_total_usage,
                        ""copy_black_color_avg"" = @copy_black_color_avg,
                        ""copy_black_color_usage"" = @copy_black_color_usage,
                        ""copy_black_monochrome_avg"" = @copy_black_monochrome_avg,
                        ""copy_black_monochrome_usage"" = @copy_black_monochrome_usage,
                        ""copy_cyan_avg"" = @copy_cyan_avg,
                        ""copy_cyan_usage"" = @copy_cyan_usage,
                        ""copy_magenta_avg"" = @copy_magenta_avg,
                        ""copy_magenta_usage"" = @copy_magenta_usage,
                        ""copy_yellow_avg"" = @copy_yellow_avg,
                        ""copy_yellow_usage"" = @copy_yellow_usage,
                        ""printer_black_total_avg"" = @printer_black_total_avg,
                        ""printer_black_total_usage"" = @printer_black_total_usage,
                        ""printer_black_color_avg"" = @printer_black_color_avg,
                        ""printer_black_color_usage"" = @printer_black_color_usage,
                        ""printer_black_monochrome_avg"" = @printer_black_monochrome_avg,
                        ""printer_black_monochrome_usage"" = @printer_black_monochrome_usage,
                        ""printer_cyan_avg"" = @printer_cyan_avg,
                        ""printer_cyan_usage"" = @printer_cyan_usage,
                        ""printer_magenta_avg"" = @printer_magenta_avg,
                        ""printer_magenta_usage"" = @printer_magenta_usage,
                        ""printer_yellow_avg"" = @printer_yellow_avg,
                        ""printer_yellow_usage"" = @printer_yellow_usage,
                        ""fax_black_total_avg"" = @fax_black_total_avg,
                        ""fax_black_total_usage"" = @fax_black_total_usage,
                        ""fax_black_color_avg"" = @fax_black_color_avg,
                        ""fax_black_color_usage"" = @fax_black_color_usage,
                        ""fax_black_monochrome_avg"" = @fax_black_monochrome_avg,
                        ""fax_black_monochrome_usage"" = @fax_black_monochrome_usage,
                        ""fax_cyan_avg"" = @fax_cyan_avg,
                        ""fax_cyan_usage"" = @fax_cyan_usage,
                        ""fax_magenta_avg"" = @fax_magenta_avg,
                        ""fax_magenta_usage"" = @fax_magenta_usage,
                        ""fax_yellow_avg"" = @fax_yellow_avg,
                        ""fax_yellow_usage"" = @fax_yellow_usage,
                        ""added_time"" = @added_time,
                        ""max_capacity_black"" = @max_capacity_black,
                        ""max_capacity_cyan"" = @max_capacity_cyan,
                        ""max_capacity_yellow"" = @max_capacity_yellow,
                        ""max_capacity_magenta"" = @max_capacity_magenta,
                        ""toner_unknown_black"" = @is_toner_unknown_black,
                        ""toner_unknown_cyan"" = @is_toner_unknown_cyan,
                        ""toner_unknown_yellow"" = @is_toner_unknown_yellow,
                        ""toner_unknown_magenta"" = @is_toner_unknown_magenta,
                        ""toner_index_black"" = @toner_index_black,
                        ""toner_index_cyan"" = @toner_index_cyan,
                        ""toner_index_yellow"" = @toner_index_yellow,
                        ""toner_index_magenta"" = @toner_index_magenta
                      WHERE ""id"" = @id";
        }

        /// <summary>
        /// The inner join to "DeviceCapability" returns no row for a device that has toner rows but
        /// no capability row. In that case the gateway sees no toner data at all.
        /// </summary>
        internal override string SelectTonersGateway {
            // Picks the newest row by "added_time". The capability flag "color_mono" arrives in
            // the same row, next to the container names from "Device".
            get => @"SELECT FIRST (1) ""t"".""toner_level_black""
                          ,""t"".""toner_index_black""
                          ,""t"".""toner_level_cyan""
                          ,""t"".""toner_index_cyan""
                          ,""t"".""toner_level_magenta""
                          ,""t"".""toner_index_magenta""
                          ,""t"".""toner_level_yellow""
                          ,""t"".""toner_index_yellow""
                          ,""t"".""toner_level_waste""
                          ,""t"".""period_start_date""
                          ,""t"".""period_end_date""
                          ,""t"".""total_black_total_avg""
                          ,""t"".""total_black_total_usage""
                          ,""t"".""total_black_color_avg""
                          ,""t"".""total_black_color_usage""
                          ,""t"".""total_black_monochrome_avg""
                          ,""t"".""total_black_monochrome_usage""
                          ,""t"".""total_cyan_avg""
                          ,""t"".""total_cyan_usage""
                          ,""t"".""total_magenta_avg""
                          ,""t"".""total_magenta_usage""
                          ,""t"".""total_yellow_avg""
                          ,""t"".""total_yellow_usage""
                          ,""t"".""copy_black_total_avg""
                          ,""t"".""copy_black_total_usage""
                          ,""t"".""copy_black_color_avg""
                          ,""t"".""copy_black_color_usage""
                          ,""t"".""copy_black_monochrome_avg""
                          ,""t"".""copy_black_monochrome_usage""
                          ,""t"".""copy_cyan_avg""
                          ,""t"".""copy_cyan_usage""
                          ,""t"".""copy_magenta_avg""
                          ,""t"".""copy_magenta_usage""
                          ,""t"".""copy_yellow_avg""
                          ,""t"".""copy_yellow_usage""
                          ,""t"".""printer_black_total_avg""
                          ,""t"".""printer_black_total_usage""
                          ,""t"".""printer_black_color_avg""
                          ,""t"".""printer_black_color_usage""
                          ,""t"".""printer_black_monochrome_avg""
                          ,""t"".""printer_black_monochrome_usage""
                          ,""t"".""printer_cyan_avg""
                          ,""t"".""printer_cyan_usage""
                          ,""t"".""printer_magenta_avg""
                          ,""t"".""printer_magenta_usage""
                          ,""t"".""printer_yellow_avg""
                          ,""t"".""printer_yellow_usage""
                          ,""t"".""fax_black_total_avg""
                          ,""t"".""fax_black_total_usage""
                          ,""t"".""fax_black_color_avg""
                          ,""t"".""fax_black_color_usage""
                          ,""t"".""fax_black_monochrome_avg""
                          ,""t"".""fax_black_monochrome_usage""
                          ,""t"".""fax_cyan_avg""
                          ,""t"".""fax_cyan_usage""
                          ,""t"".""fax_magenta_avg""
                          ,""t"".""fax_magenta_usage""
                          ,""t"".""fax_yellow_avg""
                          ,""t"".""fax_yellow_usage""
                          ,""t"".""toner_unknown_black""
                          ,""t"".""toner_unknown_cyan""
                          ,""t"".""toner_unknown_yellow""
                          ,""t"".""toner_unknown_magenta""
                          ,""d"".""toner_container_name_black""
                          ,""d"".""toner_container_name_cyan""
                          ,""d"".""toner_container_name_magenta""
                          ,""d"".""toner_container_name_yellow""
                          ,""d"".""toner_container_name_waste""
                          ,""t"".""added_time""
                          ,""dc"".""color_mono""
                      FROM ""Device"" AS ""d""
                      INNER JOIN ""DeviceToners"" AS ""t""
                          ON ""d"".""device_id"" = ""t"".""device_id""
                      INNER JOIN ""DeviceCapability"" as ""dc""
                          ON ""d"".""device_id"" = ""dc"".""device_id""
                      WHERE ""d"".""device_id"" = @device_id
                      ORDER BY ""t"".""added_time"" DESC";
        }

        /// <summary>
        /// Returns the full counter history of one device, unordered.
        /// </summary>
        internal override string SelectCounters {
            get => @"SELECT *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Chooses the snapshot with the latest "added_time". SelectLastGeneralCounters chooses by
        /// highest "id" instead.
        /// </summary>
        internal override string SelectLastCounters {
            // A device with no counter rows yields an empty result, not a row of nulls.
            get => @"SELECT FIRST (1) *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""added_time"" DESC";
        }

        /// <summary>
        /// COUNT(*) always returns one row, so a device without counters reads 0.
        /// </summary>
        internal override string SelectCountersRowCount {
            get => @"SELECT COUNT(*)
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// "Latest" is the highest "id", matching the rule used in FromTablesQueryPart.
        /// </summary>
        internal override string SelectLastGeneralCounters {
            // Returns "id", "added_time" and the counter columns that InsertGeneralCounters
            // writes, so the two share one column set.
            get => @"SELECT FIRST (1) ""id""
                  ,""added_time""
                  ,""total_black_white""
                  ,""total_copier""
                  ,""fax_black_and_white""
                  ,""total_printed""
                  ,""total_total""
                  ,""total_scanned""
                  ,""total_full_color""
                  ,""full_color_level1""
                  ,""full_color_level2""
                  ,""full_color_level3""
                  ,""total_single_color""
                  ,""copier_total_scaned""
                  ,""fax_total_scaned""
                  ,""other_total_scaned""
                  ,""copier_black_and_white""
                  ,""printer_black_and_white""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""id"" DESC";
        }

        /// <summary>
        /// Latest by "added_time", the same rule as SelectLastCounters, but only "total_total" is
        /// returned. With no counter rows the result is empty.
        /// </summary>
        internal override string SelectLastTotalPageCount {
            get => @"SELECT FIRST (1) ""total_total""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id
              ORDER BY ""added_time"" DESC";
        }

        /// <summary>
        /// Picks the most recently inserted counter row for the given calendar day, comparing dates
        /// only.
        /// </summary>
        internal override string SelectCountersForDay {
            // The DATE cast drops the time part of @for_day, so any time on that day selects the
            // same row.
            get =>
                @"SELECT FIRST (1) *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND CAST(""added_time"" AS DATE) = CAST(@for_day AS DATE)
              ORDER BY ""id"" DESC";
        }

        /// <summary>
        /// Refreshes the timestamp of an existing counter row with the server clock instead of
        /// inserting a duplicate snapshot. The row keeps its "id", so the highest-id rule in
        /// FromTablesQueryPart still selects it.
        /// </summary>
        internal override string UpdateCounterRefreshTime {
            // SelectLastCounters and SelectLastTotalPageCount order by "added_time", so the
            // refreshed row also becomes the latest for them.
            get => @"UPDATE ""DeviceCounter""
              SET ""added_time"" = CURRENT_TIMESTAMP
              WHERE ""id"" = @id";
        }

        /// <summary>
        /// Same day-window rule as SelectHistoryTonerBySpecificPeriod, returned in chronological
        /// order for charting.
        /// </summary>
        internal override string SelectHistoryCountersBySpecificPeriod {
            // Rows come back oldest first. For example, rows from days D-3, D-1 and D return in
            // that order when all fall inside the window.
            get =>
                @"SELECT *
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND CAST(DATEADD(day, @days_shift, ""added_time"") AS DATE) >= CAST(CURRENT_TIMESTAMP AS DATE)
              ORDER BY ""added_time"" ASC";
        }

        /// <summary>
        /// Same day-window rule, limited to three columns. This query has no ORDER BY, so callers
        /// that need time order must sort themselves.
        /// </summary>
        internal override string SelectHistoryCounters6Month {
            // The window length comes only from @days_shift, and nothing in the SQL limits it to
            // six months.
            get =>
                @"SELECT ""added_time"", ""total_total"", ""copier_full_color""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id AND CAST(DATEADD(day, @days_shift, ""added_time"") AS DATE) >= CAST(CURRENT_TIMESTAMP AS DATE)";
        }

        /// <summary>
        /// Full snapshot insert for the regular poll. It fills paper-size, duplex and scan totals,
        /// but not "value_updated" or the extended gateway columns.
        /// </summary>
        internal override string InsertCounters {
            // No "id" is supplied, so the row gets whatever id the table assigns. Callers bind
            // "added_time" themselves instead of taking the server clock.
            get => @"INSERT INTO ""DeviceCounter""
                  (""device_id""
                  ,""added_time""
                  ,""copier_black_and_white""
                  ,""copier_full_color""
                  ,""copier_full_color_low""
                  ,""copier_full_color_middle""
                  ,""copier_full_color_high""
                  ,""copier_single_color""
                  ,""printer_black_and_white""
                  ,""printer_full_color""
                  ,""printer_full_color_low""
                  ,""printer_full_color_middle""
                  ,""printer_full_color_high""
                  ,""fax_black_and_white""
                  ,""total_total""
                  ,""a3_black_and_white""
                  ,""a3_full_color""
                  ,""a3_full_color_low""
                  ,""a3_full_color_middle""
                  ,""a3_full_color_high""
                  ,""a3_single_color""
                  ,""b4_black_and_white""
                  ,""b4_full_color""
                  ,""b4_full_color_low""
                  ,""b4_full_color_middle""
                  ,""b4_full_color_high""
                  ,""b4_single_color""
                  ,""a4_black_and_white""
                  ,""a4_full_color""
                  ,""a4_full_color_low""
                  ,""a4_full_color_middle""
                  ,""a4_full_color_high""
                  ,""a4_single_color""
                  ,""b5_black_and_white""
                  ,""b5_full_color""
                  ,""b5_full_color_low""
                  ,""b5_full_color_middle""
                  ,""b5_full_color_high""
                  ,""b5_single_color""
                  ,""a5_black_and_white""
                  ,""a5_full_color""
                  ,""a5_full_color_low""
                  ,""a5_full_color_middle""
                  ,""a5_full_color_high""
                  ,""a5_single_color""
                  ,""folio_black_and_white""
                  ,""folio_full_color""
                  ,""folio_full_color_low""
                  ,""folio_full_color_middle""
                  ,""folio_full_color_high""
                  ,""folio_single_color""
                  ,""ledger_black_and_white""
                  ,""ledger_full_color""
                  ,""ledger_full_color_low""
                  ,""ledger_full_color_middle""
                  ,""ledger_full_color_high""
                  ,""ledger_single_color""
                  ,""legal_black_and_white""
                  ,""legal_full_color""
                  ,""legal_full_color_low""
                  ,""legal_full_color_middle""
                  ,""legal_full_color_high""
                  ,""legal_single_color""
                  ,""letter_black_and_white""
                  ,""letter_full_color""
                  ,""letter_full_color_low""
                  ,""letter_full_color_middle""
                  ,""letter_full_color_high""
                  ,""letter_single_color""
                  ,""statement_black_and_white""
                  ,""statement_full_color""
                  ,""statement_full_color_low""
                  ,""statement_full_color_middle""
                  ,""statement_full_color_high""
                  ,""statement_single_color""
                  ,""banner1_black_and_white""
                  ,""banner1_full_color""
                  ,""banner1_full_color_low""
                  ,""banner1_full_color_middle""
                  ,""banner1_full_color_high""
                  ,""banner1_single_color""
                  ,""banner2_black_and_white""
                  ,""banner2_full_color""
                  ,""banner2_full_color_low""
                  ,""banner2_full_color_middle""
                  ,""banner2_full_color_high""
                  ,""banner2_single_color""
                  ,""other1_black_and_white""
                  ,""other1_full_color""
                  ,""other1_full_color_low""
                  ,""other1_full_color_middle""
                  ,""other1_full_color_high""
                  ,""other1_single_color""
                  ,""other2_black_and_white""
                  ,""other2_full_color""
                  ,""other2_full_color_low""
                  ,""other2_full_color_middle""
                  ,""other2_full_color_high""
                  ,""other2_single_color""
                  ,""simplex_total""
                  ,""duplex_total""
                  ,""duplex_one_side""
                  ,""duplex_two_side""
                  ,""oneinone_total""
                  ,""twoinone_total""
                  ,""fourinone_total""
                  ,""copier_total_scaned""
                  ,""fax_total_scaned""
                  ,""other_total_scaned""
                  ,""total_copier""
                  ,""total_black_white""
                  ,""total_full_color""
                  ,""full_color_level1""
                  ,""full_color_level2""
                  ,""full_color_level3""
                  ,""total_single_color""
                  ,""total_printed""
                  ,""total_scanned""
                  ,""a3_total""
                  ,""b4_total""
                  ,""a4_total""
                  ,""b5_total""
                  ,""a5_total""
                  ,""folio_total""
                  ,""ledger_total""
                  ,""legal_total""
                  ,""letter_total""
                  ,""statement_total""
                  ,""banner1_total""
                  ,""banner2_total""
                  ,""other1_total""
                  ,""other2_total"")
              VALUES
                  (@device_id
                  ,@added_time
                  ,@copier_black_and_white
                  ,@copier_full_color
                  ,@copier_full_color_low
                  ,@copier_full_color_middle
                  ,@copier_full_color_high
                  ,@copier_single_color
                  ,@printer_black_and_white
                  ,@printer_full_color
                  ,@printer_full_color_low
                  ,@printer_full_color_middle
                  ,@printer_full_color_high
                  ,@fax_black_and_white
                  ,@total_total
                  ,@a3_black_and_white
                  ,@a3_full_color
                  ,@a3_full_color_low
                  ,@a3_full_color_middle
                  ,@a3_full_color_high
                  ,@a3_single_color
                  ,@b4_black_and_white
                  ,@b4_full_color
                  ,@b4_full_color_low
                  ,@b4_full_color_middle
                  ,@b4_full_color_high
                  ,@b4_single_color
                  ,@a4_black_and_white
                  ,@a4_full_color
                  ,@a4_full_color_low
                  ,@a4_full_color_middle
                  ,@a4_full_color_high
                  ,@a4_single_color
                  ,@b5_black_and_white
                  ,@b5_full_color
                  ,@b5_full_color_low
                  ,@b5_full_color_middle
                  ,@b5_full_color_high
                  ,@b5_single_color
                  ,@a5_black_and_white
                  ,@a5_full_color
                  ,@a5_full_color_low
                  ,@a5_full_color_middle
                  ,@a5_full_color_high
                  ,@a5_single_color
                  ,@folio_black_and_white
                  ,@folio_full_color
                  ,@folio_full_color_low
                  ,@folio_full_color_middle
                  ,@folio_full_color_high
                  ,@folio_single_color
                  ,@ledger_black_and_white
                  ,@ledger_full_color
                  ,@ledger_full_color_low
                  ,@ledger_full_color_middle
                  ,@ledger_full_color_high
                  ,@ledger_single_color
                  ,@legal_black_and_white
                  ,@legal_full_color
                  ,@legal_full_color_low
                  ,@legal_full_color_middle
                  ,@legal_full_color_high
                  ,@legal_single_color
                  ,@letter_black_and_white
                  ,@letter_full_color
                  ,@letter_full_color_low
                  ,@letter_full_color_middle
                  ,@letter_full_color_high
                  ,@letter_single_color
                  ,@statement_black_and_white
                  ,@statement_full_color
                  ,@statement_full_color_low
                  ,@statement_full_color_middle
                  ,@statement_full_color_high
                  ,@statement_single_color
                  ,@banner1_black_and_white
                  ,@banner1_full_color
                  ,@banner1_full_color_low
                  ,@banner1_full_color_middle
                  ,@banner1_full_color_high
                  ,@banner1_single_color
                  ,@banner2_black_and_white
                  ,@banner2_full_color
                  ,@banner2_full_color_low
                  ,@banner2_full_color_middle
                  ,@banner2_full_color_high
                  ,@banner2_single_color
                  ,@other1_black_and_white
                  ,@other1_full_color
                  ,@other1_full_color_low
                  ,@other1_full_color_middle
                  ,@other1_full_color_high
                  ,@other1_single_color
                  ,@other2_black_and_white
                  ,@other2_full_color
                  ,@other2_full_color_low
                  ,@other2_full_color_middle
                  ,@other2_full_color_high
                  ,@other2_single_color
                  ,@simplex_total
                  ,@duplex_total
                  ,@duplex_one_side
                  ,@duplex_two_side
                  ,@oneinone_total
                  ,@twoinone_total
                  ,@fourinone_total
                  ,@copier_total_scaned
                  ,@fax_total_scaned
                  ,@other_total_scaned
                  ,@total_copier
                  ,@total_black_white
                  ,@total_full_color
                  ,@full_color_level1
                  ,@full_color_level2
                  ,@full_color_level3
                  ,@total_single_color
                  ,@total_printed
                  ,@total_scanned
                  ,@a3_total
                  ,@b4_total
                  ,@a4_total
                  ,@b5_total
                  ,@a5_total
                  ,@folio_total
                  ,@ledger_total
                  ,@legal_total
                  ,@letter_total
                  ,@statement_total
                  ,@banner1_total
                  ,@banner2_total
                  ,@other1_total
                  ,@other2_total)";
        }

        /// <summary>
        /// Gateway snapshot insert. It adds "value_updated" and the extended sums, two-colour,
        /// large-size, scan, usage and life counts to the regular column set.
        /// </summary>
        internal override string InsertCountersGateway {
            // Every listed column is bound under its own name, so a parameter object built for
            // UpdateCountersGateway plus "value_updated" covers this insert.
            get => @"INSERT INTO ""DeviceCounter""
                  (""device_id""
                  ,""added_time""
                  ,""value_updated""
                  ,""copier_black_and_white""
                  ,""copier_full_color""
                  ,""copier_full_color_low""
                  ,""copier_full_color_middle""
                  ,""copier_full_color_high""
                  ,""copier_single_color""
                  ,""printer_black_and_white""
                  ,""printer_full_color""
                  ,""printer_full_color_low""
                  ,""printer_full_color_middle""
                  ,""printer_full_color_high""
                  ,""fax_black_and_white""
                  ,""total_total""
                  ,""a3_black_and_white""
                  ,""a3_full_color""
                  ,""a3_full_color_low""
                  ,""a3_full_color_middle""
                  ,""a3_full_color_high""
                  ,""a3_single_color""
                  ,""b4_black_and_white""
                  ,""b4_full_color""
                  ,""b4_full_color_low""
                  ,""b4_full_color_middle""
                  ,""b4_full_color_high""
                  ,""b4_single_color""
                  ,""a4_black_and_white""
                  ,""a4_full_color""
                  ,""a4_full_color_low""
                  ,""a4_full_color_middle""
                  ,""a4_full_color_high""
                  ,""a4_single_color""
                  ,""b5_black_and_white""
                  ,""b5_full_color""
                  ,""b5_full_color_low""
                  ,""b5_full_color_middle""
                  ,""b5_full_color_high""
                  ,""b5_single_color""
                  ,""a5_black_and_white""
                  ,""a5_full_color""
                  ,""a5_full_color_low""
                  ,""a5_full_color_middle""
                  ,""a5_full_color_high""
                  ,""a5_single_color""
                  ,""folio_black_and_white""
                  ,""folio_full_color""
                  ,""folio_full_color_low""
                  ,""folio_full_color_middle""
                  ,""folio_full_color_high""
                  ,""folio_single_color""
                  ,""ledger_black_and_white""
                  ,""ledger_full_color""
                  ,""ledger_full_color_low""
                  ,""ledger_full_color_middle""
                  ,""ledger_full_color_high""
                  ,""ledger_single_color""
                  ,""legal_black_and_white""
                  ,""legal_full_color""
                  ,""legal_full_color_low""
                  ,""legal_full_color_middle""
                  ,""legal_full_color_high""
                  ,""legal_single_color""
                  ,""letter_black_and_white""
                  ,""letter_full_color""
                  ,""letter_full_color_low""
                  ,""letter_full_color_middle""
                  ,""letter_full_color_high""
                  ,""letter_single_color""
                  ,""statement_black_and_white""
                  ,""statement_full_color""
                  ,""statement_full_color_low""
                  ,""statement_full_color_middle""
                  ,""statement_full_color_high""
                  ,""statement_single_color""
                  ,""banner1_black_and_white""
                  ,""banner1_full_color""
                  ,""banner1_full_color_low""
                  ,""banner1_full_color_middle""
                  ,""banner1_full_color_high""
                  ,""banner1_single_color""
                  ,""banner2_black_and_white""
                  ,""banner2_full_color""
                  ,""banner2_full_color_low""
                  ,""banner2_full_color_middle""
                  ,""banner2_full_color_high""
                  ,""banner2_single_color""
                  ,""other1_black_and_white""
                  ,""other1_full_color""
                  ,""other1_full_color_low""
                  ,""other1_full_color_middle""
                  ,""other1_full_color_high""
                  ,""other1_single_color""
                  ,""other2_black_and_white""
                  ,""other2_full_color""
                  ,""other2_full_color_low""
                  ,""other2_full_color_middle""
                  ,""other2_full_color_high""
                  ,""other2_single_color""
                  ,""simplex_total""
                  ,""duplex_total""
                  ,""duplex_one_side""
                  ,""duplex_two_side""
                  ,""oneinone_total""
                  ,""twoinone_total""
                  ,""fourinone_total""
                  ,""copier_total_scaned""
                  ,""fax_total_scaned""
                  ,""other_total_scaned""
                  ,""total_copier""
                  ,""total_black_white""
                  ,""total_full_color""
                  ,""full_color_level1""
                  ,""full_color_level2""
                  ,""full_color_level3""
                  ,""total_single_color""
                  ,""total_printed""
                  ,""total_scanned""
                  ,""a3_total""
                  ,""b4_total""
                  ,""a4_total""
                  ,""b5_total""
                  ,""a5_total""
                  ,""folio_total""
                  ,""ledger_total""
                  ,""legal_total""
                  ,""letter_total""
                  ,""statement_total""
                  ,""banner1_total""
                  ,""banner2_total""
                  ,""other1_total""
                  ,""other2_total""
                  ,""copier_sum""
                  ,""copier_two_color""
                  ,""printer_sum""
                  ,""printer_two_color""
                  ,""printer_single_color""
                  ,""fax_total""
                  ,""fax_sum""
                  ,""other_total""
                  ,""other_sum""
                  ,""other_full_color""
                  ,""other_two_color""
                  ,""other_single_color""
                  ,""total_sum""
                  ,""total_two_color""
                  ,""total_low""
                  ,""total_middle""
                  ,""total_high""
                  ,""large_total""
                  ,""large_black_white""
                  ,""large_sum""
                  ,""large_full_color""
                  ,""large_two_color""
                  ,""large_single_color""
                  ,""duplex_large""
                  ,""duplex_double_click""
                  ,""scanned_copier_black_white""
                  ,""scanned_copier_sum""
                  ,""scanned_fax_black_white""
                  ,""scanned_fax_sum""
                  ,""scanned_email_total""
                  ,""scanned_email_black_white""
                  ,""scanned_email_sum""
                  ,""scanned_net_total""
                  ,""scanned_net_black_white""
                  ,""scanned_net_sum""
                  ,""scanned_total_black_white""
                  ,""scanned_total_sum""
                  ,""usage_print_total""
                  ,""usage_print_black_white""
                  ,""usage_print_sum""
                  ,""usage_print_full_color""
                  ,""usage_print_two_color""
                  ,""usage_print_single_color""
                  ,""usage_scan_total""
                  ,""usage_scan_black_white""
                  ,""usage_scan_sum""
                  ,""usage_professional_total""
                  ,""usage_professional_accent_total""
                  ,""usage_office_total""
                  ,""usage_office_accent_total""
                  ,""other_develop_total""
                  ,""other_develop_black_white""
                  ,""other_develop_sum""
                  ,""other_staple_total""
                  ,""other_double_click_total""
                  ,""other_double_click_black_white""
                  ,""other_double_click_sum""
                  ,""other_double_click_full_color""
                  ,""other_double_click_two_color""
                  ,""other_double_click_single_color""
                  ,""other_fax_send_total""
                  ,""other_fax_receive_total""
                  ,""other_configuration_total""
                  ,""other_linear_feet_total""
                  ,""life_count_total""
                  ,""color_life_count_total""
                  ,""other_black_white"")
              VALUES
                  (@device_id
                  ,@added_time
                  ,@value_updated
                  ,@copier_black_and_white
                  ,@copier_full_color
                  ,@copier_full_color_low
                  ,@copier_full_color_middle
                  ,@copier_full_color_high
                  ,@copier_single_color
                  ,@printer_black_and_white
                  ,@printer_full_color
                  ,@printer_full_color_low
                  ,@printer_full_color_middle
                  ,@printer_full_color_high
                  ,@fax_black_and_white
                  ,@total_total
                  ,@a3_black_and_white
                  ,@a3_full_color
                  ,@a3_full_color_low
                  ,@a3_full_color_middle
                  ,@a3_full_color_high
                  ,@a3_single_color
                  ,@b4_black_and_white
                  ,@b4_full_color
                  ,@b4_full_color_low
                  ,@b4_full_color_middle
                  ,@b4_full_color_high
                  ,@b4_single_color
                  ,@a4_black_and_white
                  ,@a4_full_color
                  ,@a4_full_color_low
                  ,@a4_full_color_middle
                  ,@a4_full_color_high
                  ,@a4_single_color
                  ,@b5_black_and_white
                  ,@b5_full_color
                  ,@b5_full_color_low
                  ,@b5_full_color_middle
                  ,@b5_full_color_high
                  ,@b5_single_color
                  ,@a5_black_and_white
                  ,@a5_full_color
                  ,@a5_full_color_low
                  ,@a5_full_color_middle
                  ,@a5_full_color_high
                  ,@a5_single_color
                  ,@folio_black_and_white
                  ,@folio_full_color
                  ,@folio_full_color_low
                  ,@folio_full_color_middle
                  ,@folio_full_color_high
                  ,@folio_single_color
                  ,@ledger_black_and_white
                  ,@ledger_full_color
                  ,@ledger_full_color_low
                  ,@ledger_full_color_middle
                  ,@ledger_full_color_high
                  ,@ledger_single_color
                  ,@legal_black_and_white
                  ,@legal_full_color
                  ,@legal_full_color_low
                  ,@legal_full_color_middle
                  ,@legal_full_color_high
                  ,@legal_single_color
                  ,@letter_black_and_white
                  ,@letter_full_color
                  ,@letter_full_color_low
                  ,@letter_full_color_middle
                  ,@letter_full_color_high
                  ,@letter_single_color
                  ,@statement_black_and_white
                  ,@statement_full_color
                  ,@statement_full_color_low
                  ,@statement_full_color_middle
                  ,@statement_full_color_high
                  ,@statement_single_color
                  ,@banner1_black_and_white
                  ,@banner1_full_color
                  ,@banner1_full_color_low
                  ,@banner1_full_color_middle
                  ,@banner1_full_color_high
                  ,@banner1_single_color
                  ,@banner2_black_and_white
                  ,@banner2_full_color
                  ,@banner2_full_color_low
                  ,@banner2_full_color_middle
                  ,@banner2_full_color_high
                  ,@banner2_single_color
                  ,@other1_black_and_white
                  ,@other1_full_color
                  ,@other1_full_color_low
                  ,@other1_full_color_middle
                  ,@other1_full_color_high
                  ,@other1_single_color
                  ,@other2_black_and_white
                  ,@other2_full_color
                  ,@other2_full_color_low
                  ,@other2_full_color_middle
                  ,@other2_full_color_high
                  ,@other2_single_color
                  ,@simplex_total
                  ,@duplex_total
                  ,@duplex_one_side
                  ,@duplex_two_side
                  ,@oneinone_total
                  ,@twoinone_total
                  ,@fourinone_total
                  ,@copier_total_scaned
                  ,@fax_total_scaned
                  ,@other_total_scaned
                  ,@total_copier
                  ,@total_black_white
                  ,@total_full_color
                  ,@full_color_level1
                  ,@full_color_level2
                  ,@full_color_level3
                  ,@total_single_color
                  ,@total_printed
                  ,@total_scanned
                  ,@a3_total
                  ,@b4_total
                  ,@a4_total
                  ,@b5_total
                  ,@a5_total
                  ,@folio_total
                  ,@ledger_total
                  ,@legal_total
                  ,@letter_total
                  ,@statement_total
                  ,@banner1_total
                  ,@banner2_total
                  ,@other1_total
                  ,@other2_total
                  ,@copier_sum
                  ,@copier_two_color
                  ,@printer_sum
                  ,@printer_two_color
                  ,@printer_single_color
                  ,@fax_total
                  ,@fax_sum
                  ,@other_total
                  ,@other_sum
                  ,@other_full_color
                  ,@other_two_color
                  ,@other_single_color
                  ,@total_sum
                  ,@total_two_color
                  ,@total_low
                  ,@total_middle
                  ,@total_high
                  ,@large_total
                  ,@large_black_white
                  ,@large_sum
                  ,@large_full_color
                  ,@large_two_color
                  ,@large_single_color
                  ,@duplex_large
                  ,@duplex_double_click
                  ,@scanned_copier_black_white
                  ,@scanned_copier_sum
                  ,@scanned_fax_black_white
                  ,@scanned_fax_sum
                  ,@scanned_email_total
                  ,@scanned_email_black_white
                  ,@scanned_email_sum
                  ,@scanned_net_total
                  ,@scanned_net_black_white
                  ,@scanned_net_sum
                  ,@scanned_total_black_white
                  ,@scanned_total_sum
                  ,@usage_print_total
                  ,@usage_print_black_white
                  ,@usage_print_sum
                  ,@usage_print_full_color
                  ,@usage_print_two_color
                  ,@usage_print_single_color
                  ,@usage_scan_total
                  ,@usage_scan_black_white
                  ,@usage_scan_sum
                  ,@usage_professional_total
                  ,@usage_professional_accent_total
                  ,@usage_office_total
                  ,@usage_office_accent_total
                  ,@other_develop_total
                  ,@other_develop_black_white
                  ,@other_develop_sum
                  ,@other_staple_total
                  ,@other_double_click_total
                  ,@other_double_click_black_white
                  ,@other_double_click_sum
                  ,@other_double_click_full_color
                  ,@other_double_click_two_color
                  ,@other_double_click_single_color
                  ,@other_fax_send_total
                  ,@other_fax_receive_total
                  ,@other_configuration_total
                  ,@other_linear_feet_total
                  ,@life_count_total
                  ,@color_life_count_total
                  ,@other_black_white)";
        }

        /// <summary>
        /// Overwrites one snapshot chosen by "id" with the regular column set.
        /// </summary>
        internal override string UpdateCounters {
            // Leaves "value_updated" and every extended gateway column unchanged, so running it on
            // a gateway row keeps those values. "added_time" is rewritten from @added_time.
            get => @"UPDATE ""DeviceCounter""
              SET ""copier_black_and_white"" = @copier_black_and_white
                  ,""copier_full_color"" = @copier_full_color
                  ,""copier_full_color_low"" = @copier_full_color_low
                  ,""copier_full_color_middle"" = @copier_full_color_middle
                  ,""copier_full_color_high"" = @copier_full_color_high
                  ,""copier_single_color"" = @copier_single_color
                  ,""printer_black_and_white"" = @printer_black_and_white
                  ,""printer_full_color"" = @printer_full_color
                  ,""printer_full_color_low"" = @printer_full_color_low
                  ,""printer_full_color_middle"" = @printer_full_color_middle
                  ,""printer_full_color_high"" = @printer_full_color_high
                  ,""fax_black_and_white"" = @fax_black_and_white
                  ,""total_total"" = @total_total
                  ,""a3_black_and_white"" = @a3_black_and_white
                  ,""a3_full_color"" = @a3_full_color
                  ,""a3_full_color_low"" = @a3_full_color_low
                  ,""a3_full_color_middle"" = @a3_full_color_middle
                  ,""a3_full_color_high"" = @a3_full_color_high
                  ,""a3_single_color"" = @a3_single_color
                  ,""b4_black_and_white"" = @b4_black_and_white
                  ,""b4_full_color"" = @b4_full_color
                  ,""b4_full_color_low"" = @b4_full_color_low
                  ,""b4_full_color_middle"" = @b4_full_color_middle
                  ,""b4_full_color_high"" = @b4_full_color_high
                  ,""b4_single_color"" = @b4_single_color
                  ,""a4_black_and_white"" = @a4_black_and_white
                  ,""a4_full_color"" = @a4_full_color
                  ,""a4_full_color_low"" = @a4_full_color_low
                  ,""a4_full_color_middle"" = @a4_full_color_middle
                  ,""a4_full_color_high"" = @a4_full_color_high
                  ,""a4_single_color"" = @a4_single_color
                  ,""b5_black_and_white"" = @b5_black_and_white
                  ,""b5_full_color"" = @b5_full_color
                  ,""b5_full_color_low"" = @b5_full_color_low
                  ,""b5_full_color_middle"" = @b5_full_color_middle
                  ,""b5_full_color_high"" = @b5_full_color_high
                  ,""b5_single_color"" = @b5_single_color
                  ,""a5_black_and_white"" = @a5_black_and_white
                  ,""a5_full_color"" = @a5_full_color
                  ,""a5_full_color_low"" = @a5_full_color_low
                  ,""a5_full_color_middle"" = @a5_full_color_middle
                  ,""a5_full_color_high"" = @a5_full_color_high
                  ,""a5_single_color"" = @a5_single_color
                  ,""folio_black_and_white"" = @folio_black_and_white
                  ,""folio_full_color"" = @folio_full_color
                  ,""folio_full_color_low"" = @folio_full_color_low
                  ,""folio_full_color_middle"" = @folio_full_color_middle
                  ,""folio_full_color_high"" = @folio_full_color_high
                  ,""folio_single_color"" = @folio_single_color
                  ,""ledger_black_and_white"" = @ledger_black_and_white
                  ,""ledger_full_color"" = @ledger_full_color
                  ,""ledger_full_color_low"" = @ledger_full_color_low
                  ,""ledger_full_color_middle"" = @ledger_full_color_middle
                  ,""ledger_full_color_high"" = @ledger_full_color_high
                  ,""ledger_single_color"" = @ledger_single_color
                  ,""legal_black_and_white"" = @legal_black_and_white
                  ,""legal_full_color"" = @legal_full_color
                  ,""legal_full_color_low"" = @legal_full_color_low
                  ,""legal_full_color_middle"" = @legal_full_color_middle
                  ,""legal_full_color_high"" = @legal_full_color_high
                  ,""legal_single_color"" = @legal_single_color
                  ,""letter_black_and_white"" = @letter_black_and_white
                  ,""letter_full_color"" = @letter_full_color
                  ,""letter_full_color_low"" = @letter_full_color_low
                  ,""letter_full_color_middle"" = @letter_full_color_middle
                  ,""letter_full_color_high"" = @letter_full_color_high
                  ,""letter_single_color"" = @letter_single_color
                  ,""statement_black_and_white"" = @statement_black_and_white
                  ,""statement_full_color"" = @statement_full_color
                  ,""statement_full_color_low"" = @statement_full_color_low
                  ,""statement_full_color_middle"" = @statement_full_color_middle
                  ,""statement_full_color_high"" = @statement_full_color_high
                  ,""statement_single_color"" = @statement_single_color
                  ,""banner1_black_and_white"" = @banner1_black_and_white
                  ,""banner1_full_color"" = @banner1_full_color
                  ,""banner1_full_color_low"" = @banner1_full_color_low
                  ,""banner1_full_color_middle"" = @banner1_full_color_middle
                  ,""banner1_full_color_high"" = @banner1_full_color_high
                  ,""banner1_single_color"" = @banner1_single_color
                  ,""banner2_black_and_white"" = @banner2_black_and_white
                  ,""banner2_full_color"" = @banner2_full_color
                  ,""banner2_full_color_low"" = @banner2_full_color_low
                  ,""banner2_full_color_middle"" = @banner2_full_color_middle
                  ,""banner2_full_color_high"" = @banner2_full_color_high
                  ,""banner2_single_color"" = @banner2_single_color
                  ,""other1_black_and_white"" = @other1_black_and_white
                  ,""other1_full_color"" = @other1_full_color
                  ,""other1_full_color_low"" = @other1_full_color_low
                  ,""other1_full_color_middle"" = @other1_full_color_middle
                  ,""other1_full_color_high"" = @other1_full_color_high
                  ,""other1_single_color"" = @other1_single_color
                  ,""other2_black_and_white"" = @other2_black_and_white
                  ,""other2_full_color"" = @other2_full_color
                  ,""other2_full_color_low"" = @other2_full_color_low
                  ,""other2_full_color_middle"" = @other2_full_color_middle
                  ,""other2_full_color_high"" = @other2_full_color_high
                  ,""other2_single_color"" = @other2_single_color
                  ,""simplex_total"" = @simplex_total
                  ,""duplex_total"" = @duplex_total
                  ,""oneinone_total"" = @oneinone_total
                  ,""twoinone_total"" = @twoinone_total
                  ,""fourinone_total"" = @fourinone_total
                  ,""copier_total_scaned"" = @copier_total_scaned
                  ,""fax_total_scaned"" = @fax_total_scaned
                  ,""other_total_scaned"" = @other_total_scaned
                  ,""total_black_white"" = @total_black_white
                  ,""total_copier"" = @total_copier
                  ,""total_full_color"" = @total_full_color
                  ,""full_color_level1"" = @full_color_level1
                  ,""full_color_level2"" = @full_color_level2
                  ,""full_color_level3"" = @full_color_level3
                  ,""total_single_color"" = @total_single_color
                  ,""total_printed"" = @total_printed
                  ,""total_scanned"" = @total_scanned
                  ,""duplex_one_side"" = @duplex_one_side
                  ,""duplex_two_side"" = @duplex_two_side
                  ,""a3_total"" = @a3_total
                  ,""b4_total"" = @b4_total
                  ,""a4_total"" = @a4_total
                  ,""b5_total"" = @b5_total
                  ,""a5_total"" = @a5_total
                  ,""folio_total"" = @folio_total
                  ,""ledger_total"" = @ledger_total
                  ,""legal_total"" = @legal_total
                  ,""letter_total"" = @letter_total
                  ,""statement_total"" = @statement_total
                  ,""banner1_total"" = @banner1_total
                  ,""banner2_total"" = @banner2_total
                  ,""other1_total"" = @other1_total
                  ,""other2_total"" = @other2_total
                  ,""added_time"" = @added_time
              WHERE ""id"" = @id";
        }

        /// <summary>
        /// Overwrites a counter snapshot by "id" with the full gateway column set. "value_updated"
        /// keeps its inserted value.
        /// </summary>
        internal override string UpdateCountersGateway {
            // "added_time" is rewritten from @added_time here as well. A new time can make this
            // row the latest for SelectLastCounters even if a younger row by "id" exists.
            get => @"UPDATE ""DeviceCounter""
              SET ""copier_black_and_white"" = @copier_black_and_white
                  ,""copier_full_color"" = @copier_full_color
                  ,""copier_full_color_low"" = @copier_full_color_low
                  ,""copier_full_color_middle"" = @copier_full_color_middle
                  ,""copier_full_color_high"" = @copier_full_color_high
                  ,""copier_single_color"" = @copier_single_color
                  ,""printer_black_and_white"" = @printer_black_and_white
                  ,""printer_full_color"" = @printer_full_color
                  ,""printer_full_color_low"" = @printer_full_color_low
                  ,""printer_full_color_middle"" = @printer_full_color_middle
                  ,""printer_full_color_high"" = @printer_full_color_high
                  ,""fax_black_and_white"" = @fax_black_and_white
                  ,""total_total"" = @total_total
                  ,""a3_black_and_white"" = @a3_black_and_white
                  ,""a3_full_color"" = @a3_full_color
                  ,""a3_full_color_low"" = @a3_full_color_low
                  ,""a3_full_color_middle"" = @a3_full_color_middle
                  ,""a3_full_color_high"" = @a3_full_color_high
                  ,""a3_single_color"" = @a3_single_color
                  ,""b4_black_and_white"" = @b4_black_and_white
                  ,""b4_full_color"" = @b4_full_color
                  ,""b4_full_color_low"" = @b4_full_color_low
                  ,""b4_full_color_middle"" = @b4_full_color_middle
                  ,""b4_full_color_high"" = @b4_full_color_high
                  ,""b4_single_color"" = @b4_single_color
                  ,""a4_black_and_white"" = @a4_black_and_white
                  ,""a4_full_color"" = @a4_full_color
                  ,""a4_full_color_low"" = @a4_full_color_low
                  ,""a4_full_color_middle"" = @a4_full_color_middle
                  ,""a4_full_color_high"" = @a4_full_color_high
                  ,""a4_single_color"" = @a4_single_color
                  ,""b5_black_and_white"" = @b5_black_and_white
                  ,""b5_full_color"" = @b5_full_color
                  ,""b5_full_color_low"" = @b5_full_color_low
                  ,""b5_full_color_middle"" = @b5_full_color_middle
                  ,""b5_full_color_high"" = @b5_full_color_high
                  ,""b5_single_color"" = @b5_single_color
                  ,""a5_black_and_white"" = @a5_black_and_white
                  ,""a5_full_color"" = @a5_full_color
                  ,""a5_full_color_low"" = @a5_full_color_low
                  ,""a5_full_color_middle"" = @a5_full_color_middle
                  ,""a5_full_color_high"" = @a5_full_color_high
                  ,""a5_single_color"" = @a5_single_color
                  ,""folio_black_and_white"" = @folio_black_and_white
                  ,""folio_full_color"" = @folio_full_color
                  ,""folio_full_color_low"" = @folio_full_color_low
                  ,""folio_full_color_middle"" = @folio_full_color_middle
                  ,""folio_full_color_high"" = @folio_full_color_high
                  ,""folio_single_color"" = @folio_single_color
                  ,""ledger_black_and_white"" = @ledger_black_and_white
                  ,""ledger_full_color"" = @ledger_full_color
                  ,""ledger_full_color_low"" = @ledger_full_color_low
                  ,""ledger_full_color_middle"" = @ledger_full_color_middle
                  ,""ledger_full_color_high"" = @ledger_full_color_high
                  ,""ledger_single_color"" = @ledger_single_color
                  ,""legal_black_and_white"" = @legal_black_and_white
                  ,""legal_full_color"" = @legal_full_color
                  ,""legal_full_color_low"" = @legal_full_color_low
                  ,""legal_full_color_middle"" = @legal_full_color_middle
                  ,""legal_full_color_high"" = @legal_full_color_high
                  ,""legal_single_color"" = @legal_single_color
                  ,""letter_black_and_white"" = @letter_black_and_white
                  ,""letter_full_color"" = @letter_full_color
                  ,""letter_full_color_low"" = @letter_full_color_low
                  ,""letter_full_color_middle"" = @letter_full_color_middle
                  ,""letter_full_color_high"" = @letter_full_color_high
                  ,""letter_single_color"" = @letter_single_color
                  ,""statement_black_and_white"" = @statement_black_and_white
                  ,""statement_full_color"" = @statement_full_color
                  ,""statement_full_color_low"" = @statement_full_color_low
                  ,""statement_full_color_middle"" = @statement_full_color_middle
                  ,""statement_full_color_high"" = @statement_full_color_high
                  ,""statement_single_color"" = @statement_single_color
                  ,""banner1_black_and_white"" = @banner1_black_and_white
                  ,""banner1_full_color"" = @banner1_full_color
                  ,""banner1_full_color_low"" = @banner1_full_color_low
                  ,""banner1_full_color_middle"" = @banner1_full_color_middle
                  ,""banner1_full_color_high"" = @banner1_full_color_high
                  ,""banner1_single_color"" = @banner1_single_color
                  ,""banner2_black_and_white"" = @banner2_black_and_white
                  ,""banner2_full_color"" = @banner2_full_color
                  ,""banner2_full_color_low"" = @banner2_full_color_low
                  ,""banner2_full_color_middle"" = @banner2_full_color_middle
                  ,""banner2_full_color_high"" = @banner2_full_color_high
                  ,""banner2_single_color"" = @banner2_single_color
                  ,""other1_black_and_white"" = @other1_black_and_white
                  ,""other1_full_color"" = @other1_full_color
                  ,""other1_full_color_low"" = @other1_full_color_low
                  ,""other1_full_color_middle"" = @other1_full_color_middle
                  ,""other1_full_color_high"" = @other1_full_color_high
                  ,""other1_single_color"" = @other1_single_color
                  ,""other2_black_and_white"" = @other2_black_and_white
                  ,""other2_full_color"" = @other2_full_color
                  ,""other2_full_color_low"" = @other2_full_color_low
                  ,""other2_full_color_middle"" = @other2_full_color_middle
                  ,""other2_full_color_high"" = @other2_full_color_high
                  ,""other2_single_color"" = @other2_single_color
                  ,""simplex_total"" = @simplex_total
                  ,""duplex_total"" = @duplex_total
                  ,""oneinone_total"" = @oneinone_total
                  ,""twoinone_total"" = @twoinone_total
                  ,""fourinone_total"" = @fourinone_total
                  ,""copier_total_scaned"" = @copier_total_scaned
                  ,""fax_total_scaned"" = @fax_total_scaned
                  ,""other_total_scaned"" = @other_total_scaned
                  ,""total_black_white"" = @total_black_white
                  ,""total_copier"" = @total_copier
                  ,""total_full_color"" = @total_full_color
                  ,""full_color_level1"" = @full_color_level1
                  ,""full_color_level2"" = @full_color_level2
                  ,""full_color_level3"" = @full_color_level3
                  ,""total_single_color"" = @total_single_color
                  ,""total_printed"" = @total_printed
                  ,""total_scanned"" = @total_scanned
                  ,""duplex_one_side"" = @duplex_one_side
                  ,""duplex_two_side"" = @duplex_two_side
                  ,""a3_total"" = @a3_total
                  ,""b4_total"" = @b4_total
                  ,""a4_total"" = @a4_total
                  ,""b5_total"" = @b5_total
                  ,""a5_total"" = @a5_total
                  ,""folio_total"" = @folio_total
                  ,""ledger_total"" = @ledger_total
                  ,""legal_total"" = @legal_total
                  ,""letter_total"" = @letter_total
                  ,""statement_total"" = @statement_total
                  ,""banner1_total"" = @banner1_total
                  ,""banner2_total"" = @banner2_total
                  ,""other1_total"" = @other1_total
                  ,""other2_total"" = @other2_total
                  ,""added_time"" = @added_time
                  ,""copier_sum"" = @copier_sum
                  ,""copier_two_color"" = @copier_two_color
                  ,""printer_sum"" = @printer_sum
                  ,""printer_two_color"" = @printer_two_color
                  ,""printer_single_color"" = @printer_single_color
                  ,""fax_total"" = @fax_total
                  ,""fax_sum"" = @fax_sum
                  ,""other_total"" = @other_total
                  ,""other_sum"" = @other_sum
                  ,""other_full_color"" = @other_full_color
                  ,""other_two_color"" = @other_two_color
                  ,""other_single_color"" = @other_single_color
                  ,""total_sum"" = @total_sum
                  ,""total_two_color"" = @total_two_color
                  ,""total_low"" = @total_low
                  ,""total_middle"" = @total_middle
                  ,""total_high"" = @total_high
                  ,""large_total"" = @large_total
                  ,""large_black_white"" = @large_black_white
                  ,""large_sum"" = @large_sum
                  ,""large_full_color"" = @large_full_color
                  ,""large_two_color"" = @large_two_color
                  ,""large_single_color"" = @large_single_color
                  ,""duplex_large"" = @duplex_large
                  ,""duplex_double_click"" = @duplex_double_click
                  ,""scanned_copier_black_white"" = @scanned_copier_black_white
                  ,""scanned_copier_sum"" = @scanned_copier_sum
                  ,""scanned_fax_black_white"" = @scanned_fax_black_white
                  ,""scanned_fax_sum"" = @scanned_fax_sum
                  ,""scanned_email_total"" = @scanned_email_total
                  ,""scanned_email_black_white"" = @scanned_email_black_white
                  ,""scanned_email_sum"" = @scanned_email_sum
                  ,""scanned_net_total"" = @scanned_net_total
                  ,""scanned_net_black_white"" = @scanned_net_black_white
                  ,""scanned_net_sum"" = @scanned_net_sum
                  ,""scanned_total_black_white"" = @scanned_total_black_white
                  ,""scanned_total_sum"" = @scanned_total_sum
                  ,""usage_print_total"" = @usage_print_total
                  ,""usage_print_black_white"" = @usage_print_black_white
                  ,""usage_print_sum"" = @usage_print_sum
                  ,""usage_print_full_color"" = @usage_print_full_color
                  ,""usage_print_two_color"" = @usage_print_two_color
                  ,""usage_print_single_color"" = @usage_print_single_color
                  ,""usage_scan_total"" = @usage_scan_total
                  ,""usage_scan_black_white"" = @usage_scan_black_white
                  ,""usage_scan_sum"" = @usage_scan_sum
                  ,""usage_professional_total"" = @usage_professional_total
                  ,""usage_professional_accent_total"" = @usage_professional_accent_total
                  ,""usage_office_total"" = @usage_office_total
                  ,""usage_office_accent_total"" = @usage_office_accent_total
                  ,""other_develop_total"" = @other_develop_total
                  ,""other_develop_black_white"" = @other_develop_black_white
                  ,""other_develop_sum"" = @other_develop_sum
                  ,""other_staple_total"" = @other_staple_total
                  ,""other_double_click_total"" = @other_double_click_total
                  ,""other_double_click_black_white"" = @other_double_click_black_white
                  ,""other_double_click_sum"" = @other_double_click_sum
                  ,""other_double_click_full_color"" = @other_double_click_full_color
                  ,""other_double_click_two_color"" = @other_double_click_two_color
                  ,""other_double_click_single_color"" = @other_double_click_single_color
                  ,""other_fax_send_total"" = @other_fax_send_total
                  ,""other_fax_receive_total"" = @other_fax_receive_total
                  ,""other_configuration_total"" = @other_configuration_total
                  ,""other_linear_feet_total"" = @other_linear_feet_total
                  ,""life_count_total"" = @life_count_total
                  ,""color_life_count_total"" = @color_life_count_total
                  ,""other_black_white"" = @other_black_white
              WHERE ""id"" = @id";
        }

        /// <summary>
        /// Inserts a partial counter row. "added_time" and all size, duplex and gateway columns are
        /// left to their column defaults.
        /// </summary>
        internal override string InsertGeneralCounters {
            // "added_time" is not supplied, so where the row sorts in SelectLastCounters depends
            // on the column default. SelectLastGeneralCounters orders by "id" and does not depend
            // on that timestamp.
            get => @"INSERT INTO ""DeviceCounter""
                  (""device_id""
                  ,""total_black_white""
                  ,""total_copier""
                  ,""fax_black_and_white""
                  ,""total_printed""
                  ,""total_total""
                  ,""total_scanned""
                  ,""total_full_color""
                  ,""full_color_level1""
                  ,""full_color_level2""
                  ,""full_color_level3""
                  ,""total_single_color""
                  ,""copier_total_scaned""
                  ,""fax_total_scaned""
                  ,""other_total_scaned""
                  ,""copier_black_and_white""
                  ,""printer_black_and_white"")
              VALUES
                  (@device_id
                  ,@total_black_white
                  ,@total_copier
                  ,@fax_black_and_white
                  ,@total_printed
                  ,@total_total
                  ,@total_scanned
                  ,@total_full_color
                  ,@full_color_level1
                  ,@full_color_level2
                  ,@full_color_level3
                  ,@total_single_color
                  ,@copier_total_scaned
                  ,@fax_total_scaned
                  ,@other_total_scaned
                  ,@copier_black_and_white
                  ,@printer_black_and_white)";
        }

        /// <summary>
        /// Returns every certificate of the device in ascending "certificate_number".
        /// </summary>
        internal override string SelectDeviceCertificates {
            get => @"SELECT *
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id
              ORDER BY ""certificate_number""";
        }

        /// <summary>
        /// Clears a device's certificates. The enrolled counts in FromTablesQueryPart fall to 0
        /// until new rows are stored, because they count these rows.
        /// </summary>
        internal override string DeleteDeviceCertificates {
            get => @"DELETE
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Stores one certificate per run. "thumbprint" is what FromTablesQueryPart matches against
        /// "cert_id" when counting enrolled certificates.
        /// </summary>
        internal override string InsertDeviceCertificates {
            get =>
                @"INSERT INTO ""DeviceCertificates""
                  (""device_id""
                  ,""certificate_number""
                  ,""thumbprint""
                  ,""status""
                  ,""assigned_protocols""
                  ,""subject""
                  ,""expiration_date""
                  ,""content"")
              VALUES
                  (@device_id
                  ,@certificate_number
                  ,@thumbprint
                  ,@status
                  ,@assigned_protocols
                  ,@subject
                  ,@expiration_date
                  ,@content)";
        }

        /// <summary>
        /// Returns all optional functions of one device, unordered.
        /// </summary>
        internal override string SelectOptionalFunctionsByDeviceId {
            get =>
                @"SELECT ""device_id""
                  ,""type""
                  ,""status""
                  ,""license_type""
                  ,""remaining_counts""
                  ,""expiration_date""
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Same columns for a list of devices. "device_id" is included so callers can split rows
        /// per device.
        /// </summary>
        internal override string SelectOptionalFunctionsForMultipleDevices {
            get =>
                @"SELECT ""device_id""
                  ,""type""
                  ,""status""
                  ,""license_type""
                  ,""remaining_counts""
                  ,""expiration_date""
              FROM ""OptionalFunctions""
              WHERE ""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Adds one function row per run, without checking for an existing row of the same type.
        /// </summary>
        internal override string InsertOptionalFunctions {
            get =>
                @"INSERT INTO ""OptionalFunctions""
                  (""device_id""
                  ,""type""
                  ,""status""
                  ,""license_type""
                  ,""remaining_counts""
                  ,""expiration_date"")
              VALUES
                  (@device_id
                  ,@type
                  ,@status
                  ,@license_type
                  ,@remaining_counts
                  ,@expiration_date)";
        }

        /// <summary>
        /// Clears every optional-function row of one device.
        /// </summary>
        internal override string DeleteOptionalFunctions {
            get =>
                @"DELETE
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Returns every stored activation key for every device and function type.
        /// </summary>
        internal override string SelectOptionalFunctionsActivationInfo {
            get =>
                @"SELECT *
              FROM ""OptionalFunctinActivationInfo""";
        }

        /// <summary>
        /// One activation key per device and function "type". A repeat call replaces the key.
        /// </summary>
        internal override string InsertOrUpdateOptionFucntionActivationInfo {
            // A new type for the same device adds a row rather than replacing the key of another
            // type.
            get => @"UPDATE OR INSERT INTO ""OptionalFunctinActivationInfo""
				(""device_id""
				,""type""
				,""activation_key"")
			VALUES
                (@device_id
                ,@type
                ,@activation_key)
            MATCHING (""device_id"", ""type"");";
        }

        /// <summary>
        /// Latest prediction per toner colour for one device, chosen by highest "id" within each
        /// colour.
        /// </summary>
        internal override string SelectTonerPredictionDevices {
            // Example: rows with id 5 (black), 9 (black) and 7 (cyan) for the device return ids 9
            // and 7. A colour with a single row is returned as it is.
            get => @"SELECT *
              FROM ""TonerPredictionInfo"" AS ""tp""
              WHERE ""tp"".""id"" IN 
                (SELECT MAX(""tp1"".""id"") FROM ""TonerPredictionInfo"" AS ""tp1""
                    WHERE ""tp1"".""device_id"" = @device_id
                    GROUP BY ""tp1"".""device_id"", ""tp1"".""toner_color"")";
        }

        internal override string AddTonerPredictions {
            get => @"INSERT INTO ""TonerPredictionInfo""
                  (""device_id""
                  ,""toner_color""
                  ,""toner_level""
                  ,""date_of_empty""
                  ,""date_of_low""
                  ,""pages_to_empty""
                  ,""added_time"")
              VALUES
                  (@device_id
                  ,@color
                  ,@level
                  ,@emptyDate
                  ,@lowDate
                  ,@pagesToEmpty
                  ,@addedTime)";
        }

        /// <summary>
        /// Marks the listed prediction rows as current by giving them a new "added_time", without
        /// adding rows.
        /// </summary>
        internal override string UpdateTonerPredictionsTime {
            // Listed ids with no row are ignored, and the prediction values themselves stay as
            // they are.
            get => @"UPDATE ""TonerPredictionInfo""
              SET ""added_time"" = @updateTime
              WHERE ""id"" in (@ids)";
        }

        /// <summary>
        /// Same address or host-name match, returning discovery times of devices still present in
        /// "Device".
        /// </summary>
        internal override string GetAvailableDiscoveredOnTimeByIpAddresses {
            // Only times are returned, so the result does not show which device each time belongs
            // to. A device matched by both address and host name still yields one row.
            get => @"SELECT ""Device"".""discovered_on""
              FROM ""Device""
              INNER JOIN ""DeviceBaseInfo"" ON ""Device"".""device_id"" = ""DeviceBaseInfo"".""device_id""
              WHERE (""DeviceBaseInfo"".""ip_address"" IN (@ipAddresses) OR ""DeviceBaseInfo"".""host_name"" IN (@ipAddresses))";
        }

        internal override string GetAvailableDiscoveredOnTimeByIds {
            get => @"SELECT ""Device"".""device_id""
              FROM ""Device""              
              WHERE ""Device"".""device_id"" IN (@deviceIds) AND ""Device"".""discovered_on"" > @discoveredOn";
        }

        /// <summary>
        /// Builds one page of the device list with Firebird's FIRST/SKIP. The skip is (pageNumber -
        /// 1) * devicesPerPage, so pages are 1-based. For example, page 3 with 25 devices per page
        /// gives FIRST 25 SKIP 50, and page 1 gives SKIP 0. A pageNumber below 1 produces a
        /// negative SKIP.
        /// </summary>
        internal override string CreateQueryToGetDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage)
        {
            // The page limits wrap the whole inner select. The sort is appended after the derived
            // table, so FIRST/SKIP take rows in the order set by sortQueryPart. Without a sort,
            // which rows land on a page is not defined.
            StringBuilder sqlQueryBuilder = new StringBuilder(string.Format("SELECT FIRST {0} SKIP {1} * FROM", devicesPerPage, (pageNumber - 1) * devicesPerPage));
            // queryColumns must not be null, because its Length is read. When it is empty, the
            // inner select returns only "d"."device_id". The derived table is aliased "d" again,
            // so the sort and outer references must use the column names this inner select
            // exposes. constraintsPart is inserted verbatim after the FROM part, so it must carry
            // its own WHERE keyword or be empty.
            sqlQueryBuilder.AppendLine("(SELECT " + (queryColumns.Length > 0 ? (queryColumns + ",") : "") + " \"d\".\"device_id\" " + FromTablesQueryPart + " " + constraintsPart + ") \"d\"");
            // A null sort part adds an empty line, leaving the page unordered.
            sqlQueryBuilder.AppendLine(sortQueryPart ?? "");

            // Example: columns "dbi"."model_name", empty constraints, page 2 with 10 per page
            // gives SELECT FIRST 10 SKIP 10 * FROM (SELECT "dbi"."model_name", "d"."device_id"
            // FROM ... ) "d", followed by the sort line.
            return sqlQueryBuilder.ToString();
        }

        /// <summary>
        /// Same paging rule as CreateQueryToGetDevicesForPage: 1-based pages, SKIP = (pageNumber -
        /// 1) * devicesPerPage. The difference is that it reads only "DeviceBaseInfo". The rows
        /// that matter here have no "Device" row, so constraintsPart must select them, and it may
        /// refer only to that table aliased "d".
        /// </summary>
        internal override string CreateQueryToGetDeletedDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage)
        {
            // Example: page 1 with 50 per page gives FIRST 50 SKIP 0 over base-info rows only.
            StringBuilder sqlQueryBuilder = new StringBuilder(string.Format("SELECT FIRST {0} SKIP {1} * FROM", devicesPerPage, (pageNumber - 1) * devicesPerPage));
            // queryColumns must be non-null here too. The inner alias "d" points at
            // "DeviceBaseInfo", not "Device", so column names valid in FromTablesQueryPart may not
            // exist here.
            sqlQueryBuilder.AppendLine("(SELECT " + (queryColumns.Length > 0 ? (queryColumns + ",") : "") + " \"d\".\"device_id\" FROM \"DeviceBaseInfo\" AS \"d\" " + constraintsPart + ") \"d\"");
            sqlQueryBuilder.AppendLine(sortQueryPart ?? "");

            // The text ends with a line break after the sort part, so another clause can be
            // appended on a new line.
            return sqlQueryBuilder.ToString();
        }

        /// <summary>
        /// Returns one row holding 1 when at least one "Device" row exists, and no row otherwise.
        /// Callers test for a row, not for a value, and deleted devices do not count.
        /// </summary>
        internal override string SelectDevicesExists {
            get => @"SELECT FIRST 1 1
                FROM ""Device""";
        }

        /// <summary>
        /// Returns the discovery time of every live device, unordered and without ids.
        /// </summary>
        internal override string SelectAllDevicesDiscoveredOnDates {
            get => @"SELECT ""discovered_on""
              FROM ""Device""";
        }

        /// <summary>
        /// Reads the four exchange periods written by UpdateDeviceTonersTable. An unknown device
        /// returns no row.
        /// </summary>
        internal override string SelectPredictionToners {
            get => @"SELECT 
	              ""toner_exch_perd_black"",
	              ""toner_exch_perd_cyan"",
	              ""toner_exch_perd_yellow"",
	              ""toner_exch_perd_magenta"" 
              FROM ""Device""
              WHERE ""device_id"" = @device_id";
        }

        internal override string SelectDeviceOperationsByTypeAndStatus {
            get => @"SELECT ""operation_id"" FROM ""Operations""
                WHERE ""target"" = @deviceId
                    AND ""operation_type"" IN (@operationTypes) 
                    AND ""operation_status_id"" = @operationStatus";
        }

        /// <summary>
        /// Resets only the connection status to 0. The other wireless fields keep their last
        /// values.
        /// </summary>
        internal override string SetNotConnectedForWifi {
            // An unknown id changes nothing. Network name and signal strength are not touched.
            get => @"UPDATE ""DeviceBaseInfo"" SET ""connection_status"" = 0 WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Writes to a separate table. The list has no "is_completed" or "end_time" but adds the
        /// bound "device_status", and nothing here moves these rows into "DeviceAlerts".
        /// </summary>
        internal override string InsertUnmergedDeviceAlerts {
            get => @"INSERT INTO ""UnmergedDeviceAlerts""
                  (""device_id""
                  ,""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""code_decoded""
                  ,""decoded_parameter""
                  ,""description""
                  ,""receive_time""
                  ,""total_pages""
                  ,""sys_up_time""
                  ,""device_status"")
              VALUES
                  (@device_id
                  ,@severity_level
                  ,@training_level
                  ,@group
                  ,@group_index
                  ,@location
                  ,@code
                  ,@code_decoded
                  ,@decoded_parameter
                  ,@description
                  ,@receive_time
                  ,@total_pages
                  ,@sys_up_time
                  ,@device_status)";
        }

        /// <summary>
        /// The SQL text lives in Queries under a Firebird-specific name. Changes belong there, not
        /// in this property.
        /// </summary>
        internal override string SelectLocalAgentIds {
            get => Queries.SelectLocalAgentIdsFirebird;
        }

        /// <summary>
        /// Returns the Queries constant unchanged, so this provider adds no Firebird quoting of its
        /// own.
        /// </summary>
        internal override string SelectImportedDeviceIds {
            get => Queries.SelectImportedDeviceIds;
        }

        /// <summary>
        /// Also delegated to a Firebird-named constant in Queries.
        /// </summary>
        internal override string IsJalrovikDevice {
            get => Queries.IsJalrovikDeviceFirebird;
        }

        /// <summary>
        /// Delegated to Queries. Edit the constant there to change what this provider returns.
        /// </summary>
        internal override string SelectDeviceLifeCounters {
            get => Queries.SelectDeviceLifeCountersFirebird;
        }

        /// <summary>
        /// Same open-alert filter as SelectAllCurrentDeviceAlerts, plus the decoded code and the
        /// counter readings stored on each alert: "life_count_total", "color_life_count_total" and
        /// "total_total".
        /// </summary>
        internal override string SelectAllCurrentDeviceAlertsWithCounters {
            get => @"SELECT ""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""description""
                  ,""receive_time""
                  ,""end_time""
                  ,""total_pages""
                  ,""sys_up_time""
                  ,""life_count_total""
                  ,""color_life_count_total""
                  ,""total_total""
                  ,""code_decoded""
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";
        }

        /// <summary>
        /// Counterpart insert for the counter-carrying alerts. Its text comes from Queries.
        /// </summary>
        internal override string InsertDeviceAlertsWithCounters {
            get => Queries.InsertDeviceAlertsFirebirdWithCountersFirebird;
        }

        /// <summary>
        /// One network row per device, keyed on "device_id". All listed columns are replaced on
        /// each call, including "wifi_pre_shared_key".
        /// </summary>
        internal override string InsertOrUpdateDeviceNetworkInformation {
            // Because the match is on "device_id" only, each call replaces the previous network
            // snapshot, and no history is kept.
            get => @"UPDATE OR INSERT INTO ""DeviceNetwork""
                  (""device_id""
                  ,""ethernet_mode""
                  ,""ipv4_is_used""
                  ,""ipv4_dhcp""
                  ,""ipv4_auto_ip""
                  ,""ipv4_ip_address""
                  ,""ipv4_subnet_mask""
                  ,""ipv4_default_gateway""
                  ,""ipv4_domain_name""
                  ,""ipv4_primary_dns""
                  ,""ipv4_secondary_dns""
                  ,""ipv6_is_used""
                  ,""ipv6_ra""
                  ,""ipv6_dhcp""
                  ,""ipv6_manual_ip""
                  ,""ipv6_manual_ip_pref_length""
                  ,""ipv6_linklocal_ip""
                  ,""ipv6_stateless_ip""
                  ,""ipv6_stateless_ip_pref_length""
                  ,""ipv6_stateful_ip""
                  ,""ipv6_stateful_ip_pref_length""
                  ,""ipv6_default_gateway""
                  ,""ipv6_domain_name""
                  ,""ipv6_primary_dns""
                  ,""ipv6_secondary_dns""
                  ,""wireless_mode""
                  ,""wireless_connection_status""
                  ,""wireless_ssid""
                  ,""wireless_security""
                  ,""wireless_channel""
                  ,""wireless_rssi""
                  ,""wifi_mode""
                  ,""wifi_device_name""
                  ,""wifi_ssid""
                  ,""wifi_security""
                  ,""wifi_pre_shared_key""
                  ,""wifi_channel""
                  ,""interface_type"")
              VALUES
                  (@device_id
                  ,@ethernet_mode
                  ,@ipv4_is_used
                  ,@ipv4_dhcp
                  ,@ipv4_auto_ip
                  ,@ipv4_ip_address
                  ,@ipv4_subnet_mask
                  ,@ipv4_default_gateway
                  ,@ipv4_domain_name
                  ,@ipv4_primary_dns
                  ,@ipv4_secondary_dns
                  ,@ipv6_is_used
                  ,@ipv6_ra
                  ,@ipv6_dhcp
                  ,@ipv6_manual_ip
                  ,@ipv6_manual_ip_pref_length
                  ,@ipv6_linklocal_ip
                  ,@ipv6_stateless_ip
                  ,@ipv6_stateless_ip_pref_length
                  ,@ipv6_stateful_ip
                  ,@ipv6_stateful_ip_pref_length
                  ,@ipv6_default_gateway
                  ,@ipv6_domain_name
                  ,@ipv6_primary_dns
                  ,@ipv6_secondary_dns
                  ,@wireless_mode
                  ,@wireless_connection_status
                  ,@wireless_ssid
                  ,@wireless_security
                  ,@wireless_channel
                  ,@wireless_rssi
                  ,@wifi_mode
                  ,@wifi_device_name
                  ,@wifi_ssid
                  ,@wifi_security
                  ,@wifi_pre_shared_key
                  ,@wifi_channel
                  ,@interface_type)
              MATCHING (""device_id"");";
        }

        /// <summary>
        /// Adds one client entry per run, with no check for an existing MAC address.
        /// </summary>
        internal override string InsertDeviceWiFiClient {
            get => @"INSERT INTO ""DeviceWiFiClient""
                  (""device_id""
                  ,""mac_address""
                  ,""wifi_device_name"")
              VALUES
                  (@device_id
                  ,@mac_address
                  ,@wifi_device_name);";
        }

        /// <summary>
        /// Removes every client entry of the device.
        /// </summary>
        internal override string DeleteDeviceWiFiClients {
            get => @"DELETE FROM ""DeviceWiFiClient""
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// One functionality row per device, keyed on "device_id". The row is fully overwritten on
        /// each call.
        /// </summary>
        internal override string InsertOrUpdateDeviceFunctionality {
            // A repeat call with new values replaces the old row, and no earlier values are kept.
            get => @"UPDATE OR INSERT INTO ""DeviceFunctionality""
                  (""device_id""
                  ,""fiery_name""
                  ,""fiery_absolute_name""
                  ,""hypas_api_version""
                  ,""hypas_max_apps""
                  ,""hypas_max_apps_for_mobile"")
              VALUES
                  (@device_id
                  ,@fiery_name
                  ,@fiery_absolute_name
                  ,@hypas_api_version
                  ,@hypas_max_apps
                  ,@hypas_max_apps_for_mobile)
              MATCHING (""device_id"");";
        }

        /// <summary>
        /// Stores one function type per run. Duplicates are not filtered here.
        /// </summary>
        internal override string InsertDevicePolicyManagerFunction {
            get => @"INSERT INTO ""PolicyManagerFunction""
                  (""device_id""
                  ,""function_type"")
              VALUES
                  (@device_id
                  ,@function_type);";
        }

        /// <summary>
        /// Clears all policy-manager function rows of one device.
        /// </summary>
        internal override string DeleteDevicePolicyManagerFunctions {
            get => @"DELETE FROM ""PolicyManagerFunction""
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Stores one emulation name and number per run.
        /// </summary>
        internal override string InsertDeviceEmulationInfo {
            get => @"INSERT INTO ""DeviceEmulationInfo""
                  (""device_id""
                  ,""name""
                  ,""emulation_number"")
              VALUES
                  (@device_id
                  ,@name
                  ,@emulation_number);";
        }

        /// <summary>
        /// Removes every emulation row of the device.
        /// </summary>
        internal override string DeleteDeviceEmulationInfo {
            get => @"DELETE FROM ""DeviceEmulationInfo""
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Adds one option serial number for a type. Several rows can share a type.
        /// </summary>
        internal override string InsertDeviceOptionSerialNumber {
            get => @"INSERT INTO ""OptionSerialNumber""
                  (""device_id""
                  ,""type""
                  ,""serial_number"")
              VALUES
                  (@device_id
                  ,@type
                  ,@serial_number);";
        }

        /// <summary>
        /// Clears all option serial numbers of the device.
        /// </summary>
        internal override string DeleteDeviceOptionSerialNumbers {
            get => @"DELETE FROM ""OptionSerialNumber""
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Stores one remaining feature type per run.
        /// </summary>
        internal override string InsertDeviceRemoteMaintenanceFeature {
            get => @"INSERT INTO ""RemoteMaintenanceFeature""
                  (""device_id""
                  ,""feature_type"")
              VALUES
                  (@device_id
                  ,@feature_type);";
        }

        /// <summary>
        /// Removes every remote-maintenance feature row of the device.
        /// </summary>
        internal override string DeleteDeviceRemoteMaintenanceFeatures {
            get => @"DELETE FROM ""RemoteMaintenanceFeature""
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Adds one USB device type per run, with no key check.
        /// </summary>
        internal override string InsertDeviceUsbDevices {
            get => @"INSERT INTO ""UsbDevice""
                  (""device_id""
                  ,""usb_device_type"")
              VALUES
                  (@device_id
                  ,@usb_device_type);";
        }

        /// <summary>
        /// Removes every USB device row of the device.
        /// </summary>
        internal override string DeleteDeviceUsbDevices {
            get => @"DELETE FROM ""UsbDevice""
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Adds one default unit with its serial number.
        /// </summary>
        internal override string InsertDeviceDefaultUnit {
            get => @"INSERT INTO ""DeviceDefaultUnit""
                  (""device_id""
                  ,""unit_type""
                  ,""serial_number"")
              VALUES
                  (@device_id
                  ,@unit_type
                  ,@serial_number);";
        }

        /// <summary>
        /// Clears all default-unit rows of the device.
        /// </summary>
        internal override string DeleteDeviceDefaultUnits {
            get => @"DELETE FROM ""DeviceDefaultUnit""
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Counts alerts of the device that started or ended after the last posting time. An alert
        /// with a null "end_time" is counted only through its "receive_time".
        /// </summary>
        internal override string GetAmountNewlyPolledAlerts {
            // Example: with posting time T, an alert received before T that ended after T is
            // counted once, because both tests sit in one OR on the same row. A null
            // @last_posting_time makes both comparisons unknown and gives 0.
            get => @"SELECT COUNT(""device_id"") AS ""amount""
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND
              (""receive_time"" > @last_posting_time OR ""end_time"" > @last_posting_time)";
        }

        /// <summary>
        /// Null until a posting time has been stored. An unknown device returns no row.
        /// </summary>
        internal override string GetLastAlertPostingTimeOfCurrentDevice {
            get => @"SELECT ""post_alerts_result_time""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Newest "value_updated" among the device's counter rows. Rows written by InsertCounters
        /// do not set that column.
        /// </summary>
        internal override string GetLastCountersValueChangedOfCurrentDevice {
            get => @"SELECT FIRST (1) ""value_updated""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""value_updated"" DESC";
        }

        /// <summary>
        /// "device_id" selects at most one base-info row, so FIRST and ORDER BY do not change the
        /// result.
        /// </summary>
        internal override string GetLastCountersPostingTimeOfCurrentDevice {
            // Returns null when no posting time has been recorded yet.
            get => @"SELECT FIRST (1) ""post_counter_result_time""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""post_counter_result_time"" DESC";
        }

        /// <summary>
        /// Newest "value_updated" among the device's toner rows. Only InsertTonersGateway sets that
        /// column.
        /// </summary>
        internal override string GetLastConsumablesValueChangedOfCurrentDevice {
            get => @"SELECT FIRST (1) ""value_updated""
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""value_updated"" DESC";
        }

        /// <summary>
        /// Reads the single base-info row of the device, so FIRST and ORDER BY have no effect here
        /// either.
        /// </summary>
        internal override string GetLastConsumablesPostingTimeOfCurrentDevice {
            get => @"SELECT FIRST (1) ""post_consumable_result_time""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""post_consumable_result_time"" DESC";
        }

        /// <summary>
        /// Reads base info without any join, so it works for deleted devices too.
        /// </summary>
        internal override string SelectOnlyDeviceBaseInfo {
            get => @"SELECT * 
                FROM ""DeviceBaseInfo"" 
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Passes deviceIdsParams unchanged to Queries and returns its text.
        /// </summary>
        internal override string SelectEnrolledCertificatesExpires(string deviceIdsParams) {
            return Queries.SelectEnrolledCertificatesExpires(deviceIdsParams);
        }

        /// <summary>
        /// Newest counter "added_time" for the device, or no row when it has no counters.
        /// </summary>
        internal override string GetLastCountersValueAddedOfCurrentDevice {
            get => @"SELECT FIRST (1) ""added_time""
              FROM ""DeviceCounter""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""added_time"" DESC";
        }

        /// <summary>
        /// Newest toner "added_time" for the device, or no row when it has no toner history.
        /// </summary>
        internal override string GetLastConsumablesValueAddedOfCurrentDevice {
            get => @"SELECT FIRST (1) ""added_time""
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id 
              ORDER BY ""added_time"" DESC";
        }

        /// <summary>
        /// Writes only "domain_name" in base info.
        /// </summary>
        internal override string UpdateDeviceDomainName {
            get => @"UPDATE ""DeviceBaseInfo""
              SET ""domain_name"" = @domain_name
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Address and sortable form are written together, so sorting by "sortable_ip" stays in
        /// step with the displayed address.
        /// </summary>
        internal override string UpdateDeviceIpAddress {
            get => @"UPDATE ""DeviceBaseInfo""
              SET ""ip_address"" = @ip_address
                 ,""sortable_ip"" = @sortable_ip
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Only local-agent devices registered with flag 1 at the given address match.
        /// </summary>
        internal override string GetRegisteredUsbDeviceIdsByAddress {
            // The address must match exactly, and host names are not searched.
            get => @"SELECT ""d"".""device_id""
              FROM ""Device"" AS ""d"" 
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""dbi"".""device_id"" = ""d"".""device_id""
              WHERE ""is_local_device_agent""=1 AND ""registered_to_dordalix"" = 1 AND  ""dbi"".""ip_address"" = @ipAddress;";
        }

        /// <summary>
        /// Counts listed devices whose "status" is 12.
        /// </summary>
        internal override string CountNotConnectedDevices {
            // Deleted ids have no "Device" row and are not counted. The result is always one row,
            // 0 when none match.
            get => @"SELECT count(*) FROM ""Device"" WHERE ""status""=12 AND ""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Joins base info for serial, model, address and host name, and drops log entries of ids
        /// missing from "DeviceBaseInfo". Newest offline time comes first, across all devices.
        /// </summary>
        internal override string SelectDeviceOfflineLog {
            get => @"SELECT ""DeviceOfflineLog"".*, ""serial_number"", ""model_name"", ""ip_address"", ""host_name""
FROM ""DeviceOfflineLog""
INNER JOIN ""DeviceBaseInfo"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceOfflineLog"".""device_id""
ORDER BY ""DeviceOfflineLog"".""offline_time"" DESC";
        }

        /// <summary>
        /// Open entries are those with no "online_time". A device can have more than one, and each
        /// such id is returned.
        /// </summary>
        internal override string SelectDeviceOfflineLogForDevice {
            get => @"SELECT ""id"" FROM ""DeviceOfflineLog""
        WHERE ""device_id"" = @device_id AND ""online_time"" IS NULL";
        }

        internal override string InsertDeviceOfflineLog {
            get => @"INSERT INTO ""DeviceOfflineLog""
                    (""device_id""
                    ,""offline_time""
                    ,""update_time""
                    ,""reason"")
                VALUES
                    (@device_id
                    ,@time
                    ,@time
                    ,@reason)";
        }

        /// <summary>
        /// Sets the online time on every log row of the device, not only the open row found by
        /// SelectDeviceOfflineLogForDevice.
        /// </summary>
        internal override string UpdateDeviceOfflineLog {
            // Also moves "update_time" to @time on all of those rows.
            get => @"UPDATE ""DeviceOfflineLog""
                SET
                    ""online_time"" = @time
                    ,""update_time"" = @time
                WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Keeps the 100 newest offline-log entries across all devices. The subquery gives the
        /// 101st newest "offline_time", and anything strictly older is removed. For example, with
        /// 150 rows, 49 are deleted, since the 101st itself stays. With 100 rows or fewer, the
        /// subquery is null, the comparison is unknown, and nothing is deleted. Rows sharing the
        /// cut-off time are all kept.
        /// </summary>
        internal override string DeleteDeviceOfflineLog {
            // Takes no parameters and applies across all devices at once.
            get => @"DELETE FROM ""DeviceOfflineLog""
	WHERE ""offline_time"" < (SELECT FIRST 1 SKIP 100 ""offline_time"" FROM ""DeviceOfflineLog"" ORDER BY
	""DeviceOfflineLog"".""offline_time"" DESC)";
        }

        /// <summary>
        /// Removes log entries for every device that is not currently in "status" 12. This includes
        /// devices whose "Device" row no longer exists.
        /// </summary>
        internal override string DeleteOnlineDeviceOfflineLog {
            // Entries of a device with status 12 are kept, whether they are open or already
            // closed.
            get => @"DELETE FROM ""DeviceOfflineLog""
	WHERE NOT EXISTS 
(SELECT * FROM ""Device"" 
WHERE ""Device"".""device_id"" = ""DeviceOfflineLog"".""device_id"" AND ""Device"".""status"" = 12)";
        }

        /// <summary>
        /// FOR UPDATE WITH LOCK locks the row until the current transaction ends. Another
        /// transaction updating the same "Device" row then waits or gets a lock conflict, depending
        /// on its wait mode.
        /// </summary>
        internal override string SelectDeviceStatus {
            get => @"SELECT ""status""
              FROM ""Device""
              WHERE ""device_id"" = @device_Id
              FOR UPDATE WITH LOCK";
        }

        /// <summary>
        /// Clears every consumable row of one device.
        /// </summary>
        internal override string DeleteGeneralConsumables {
            get => @"DELETE FROM ""GeneralConsumables"" WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Adds one consumable with its type, name, capacity, level and colorant. There is no key
        /// check.
        /// </summary>
        internal override string InsertGeneralConsumables {
            get => @"INSERT INTO ""GeneralConsumables""
                    (""device_id""
                    ,""type""
                    ,""name""
                    ,""max_capacity""
                    ,""level""
                    ,""colorant"")
                VALUES
                    (@device_id
                    ,@type
                    ,@name
                    ,@max_capacity
                    ,@level
                    ,@colorant)";
        }

        /// <summary>
        /// Returns every consumable of the device, unordered.
        /// </summary>
        internal override string SelectGeneralConsumables {
            get => @"SELECT * FROM ""GeneralConsumables"" WHERE ""device_id"" = @device_id";
        }
        /// <summary>
        /// Writes "toner_pattern", which SelectTonerStatus reads back together with "color_mono".
        /// </summary>
        internal override string UpdateTonerInstallPatternInformation {
            get => @"UPDATE ""Device"" 
              SET ""toner_pattern"" = @toner_pattern  
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// A null registration flag counts as unregistered, the same as 0.
        /// </summary>
        internal override String SelectUnregisteredDevices {
            // The inner join leaves out devices without base info. The query takes no parameters
            // and scans every device.
            get => 
                @"SELECT d.""device_id"" FROM ""Device"" d INNER JOIN ""DeviceBaseInfo"" dbi ON dbi.""device_id"" = d.""device_id"" WHERE d.""registered_to_dordalix"" IS NULL OR d.""registered_to_dordalix"" = 0";
        }
    }
}
