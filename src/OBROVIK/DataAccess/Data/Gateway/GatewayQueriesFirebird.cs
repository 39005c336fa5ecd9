/*
 * Holds the Firebird SQL text of the gateway queries as string constants. Each keeps the result
 * columns and @-parameters that the readers expect, so the same row mapping serves both engines.
 * Identifiers are double-quoted because Firebird folds unquoted names to upper case, while these
 * tables and columns are lower case. Firebird's FIRST n limits row counts, and parameters are
 * bound by name.
 */
namespace OBROVIK.DataAccess.Data.Gateway
{
    /// <summary>
    /// The Firebird form of the gateway queries that GatewayDataAccess runs (its SQL Server text is in GatewayQueries
    /// and in the methods), with the same columns and parameters.
    /// </summary>
    public class GatewayQueriesFirebird
    {
        /// <summary>
        /// Reads every row of Agent, with no WHERE clause. COALESCE turns a null user name,
        /// password or description into an empty string; the access code, the connection and
        /// registration modes and both tokens can still come back null.
        /// </summary>
        internal const string GetAgentInfo = @"SELECT ""agent_id"", ""device_rest_url"", COALESCE(""user_name"", '') AS ""user_name"",
                COALESCE(""password"", '') AS ""password"", ""access_code"", COALESCE(""description"", '') AS ""description"",
                ""connection_mode"", ""device_registration_mode"", ""access_token"", ""refresh_token""
            FROM ""Agent""";

        /// <summary>
        /// No WHERE clause: the access token is written to every row of Agent.
        /// </summary>
        internal const string UpdateAccessToken = @"UPDATE ""Agent"" SET ""access_token"" = @accessToken";

        /// <summary>
        /// Marks one device as not registered and, in the same statement, sets the registration
        /// method column to 1.
        /// </summary>
        internal const string UpdateSpecificDeviceRegistrationStatusToNotRegistered =
            @"UPDATE ""Device"" SET ""registered_to_dordalix"" = 0, ""dordalix_registration_method"" = 1 WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// All three joins are inner, so a device missing its base-info, capability or firmware row
        /// returns no row at all. Columns come from four aliases: dev for Device, dbi for
        /// DeviceBaseInfo, dc for DeviceCapability and df for DeviceFirmware.
        /// </summary>
        internal const string SelectDeviceRegistrationInformation = @"SELECT dev.""device_id"", dbi.""model_name"", dbi.""base_model_name"",
                dbi.""serial_number"", dbi.""ip_address"", dbi.""description"", dev.""brand_name"", dev.""oem_brand_name"", dev.""mac_address"",
                dbi.""host_name"", dev.""asset_number"", dev.""toner_container_name_black"", dev.""toner_container_name_cyan"",
                dev.""toner_container_name_magenta"", dev.""toner_container_name_yellow"", dev.""toner_container_name_waste"",
                dev.""print_speed"", dc.""support_duplexer"", dc.""color_mono"", dev.""subnet_mask"", df.""system_firmware"",
                df.""scanner_firmware"", df.""fax_firmware_port1"", df.""fax_firmware_port2"", df.""panel_firmware"", df.""nic_firmware"",
                df.""hypas_emd_firmware"", df.""browser_firmware"", df.""engine_firmware"", df.""enhancement_package"", df.""color1_firmware"",
                df.""color2_firmware"", df.""fax_system_firmware"", df.""motor_firmware"", df.""highvolt_firmware"", df.""mailbox3000_firmware"",
                df.""finisher1000_firmware"", df.""finisher3000_mainframe_firmware"", df.""feeder3000_firmware"", df.""sleep_firmware"",
                df.""panel_optional_language_fw"", df.""optional_languages_firmware"", df.""panel_dictionary_firmware"", df.""feeder500_firmware"",
                df.""finisher3000_middle_firmware"", df.""color_table1_for_copy_firmware"", df.""color_table2_for_copy_firmware"",
                df.""solution_firmware"", df.""document_processor_firmware"", df.""feeder500_ex_firmware"", df.""subpanel_firmware"",
                df.""ocr_firmware"", df.""ecm_firmware"", df.""finisher300_inner_firmware"", df.""feeder_common_firmware"",
                df.""finisher10003000_main_firmware"", df.""optional_cassette2_firmware"", df.""optional_cassette3_firmware"",
                df.""optional_cassette4_firmware""
            FROM ""Device"" dev
                INNER JOIN ""DeviceBaseInfo"" dbi ON dev.""device_id"" = dbi.""device_id""
                INNER JOIN ""DeviceCapability"" dc ON dev.""device_id"" = dc.""device_id""
                INNER JOIN ""DeviceFirmware"" df ON dev.""device_id"" = df.""device_id""
            WHERE dev.""device_id"" = @deviceId";

        /// <summary>
        /// Returns every optional-function row of the device, in no set order.
        /// </summary>
        internal const string SelectOptionalFunctionsByDeviceId = @"SELECT ""device_id"", ""type"", ""status"", ""license_type"", ""remaining_counts"",
                ""expiration_date""
            FROM ""OptionalFunctions"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// One row per option unit of the device, giving its category and name.
        /// </summary>
        internal const string SelectDeviceOptionUnits = @"SELECT ""unit_category"", ""unit_name"" FROM ""DeviceOptionUnit"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Returns every application row stored for the device with its license, trial and state
        /// columns, in no set order.
        /// </summary>
        internal const string SelectHyPASApplications = @"SELECT ""device_id"", ""application_id"", ""name"", ""status"", ""category"", ""license"",
                ""license_date"", ""type"", ""version"", ""remaining_trial_counts"", ""expiration_date_of_trial"", ""application_state""
            FROM ""HyPAS"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Only DeviceBaseInfo is an inner join. A device with no connection-params or firmware row
        /// still returns one row, with nulls in those columns. The * columns bring each joined
        /// table's own device_id as well.
        /// </summary>
        internal const string GetAdaptorParams = @"SELECT ""DeviceConnectionParams"".*, ""DeviceFirmware"".*, ""DeviceBaseInfo"".""ip_address"",
                ""DeviceBaseInfo"".""serial_number"", ""DeviceBaseInfo"".""model_name"", ""DeviceBaseInfo"".""base_model_name"",
                ""Device"".""brand_name"", ""Device"".""is_local_device_agent""
            FROM ""Device""
                INNER JOIN ""DeviceBaseInfo"" ON ""Device"".""device_id"" = ""DeviceBaseInfo"".""device_id""
                LEFT JOIN ""DeviceConnectionParams"" ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id""
                LEFT JOIN ""DeviceFirmware"" ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
            WHERE ""Device"".""device_id"" = @deviceId";

        /// <summary>
        /// FIRST 1 with ORDER BY added_time DESC picks the latest toner reading for the device. The
        /// inner join means a device with no toner rows gives no result.
        /// </summary>
        internal const string SelectCurrentDeviceConsumables = @"SELECT FIRST 1 t.""toner_level_black"", t.""toner_level_cyan"",
                t.""toner_level_magenta"", t.""toner_level_yellow"", t.""toner_level_waste"", d.""toner_container_name_black"",
                d.""toner_container_name_cyan"", d.""toner_container_name_magenta"", d.""toner_container_name_yellow"",
                d.""toner_container_name_waste"", t.""added_time""
            FROM ""Device"" d INNER JOIN ""DeviceToners"" t ON d.""device_id"" = t.""device_id""
            WHERE d.""device_id"" = @deviceId
            ORDER BY t.""added_time"" DESC";

        /// <summary>
        /// The latest counter row is chosen by the highest id, not by a time column.
        /// </summary>
        internal const string SelectLastCounters = @"SELECT FIRST 1 * FROM ""DeviceCounter"" WHERE ""device_id"" = @deviceId ORDER BY ""id"" DESC";

        /// <summary>
        /// "group" has to be quoted because GROUP is a reserved word. Only alerts whose
        /// is_completed is 0 are returned.
        /// </summary>
        internal const string SelectAllCurrentDeviceAlerts = @"SELECT ""severity_level"", ""training_level"", ""group"", ""group_index"", ""location"",
                ""code"", ""description"", ""receive_time""
            FROM ""DeviceAlerts""
            WHERE ""device_id"" = @deviceId AND ""is_completed"" = 0";
    }
}
