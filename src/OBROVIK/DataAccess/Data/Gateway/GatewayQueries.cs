/*
 * Holds the SQL text that the gateway data layer runs against the Agent and Device tables and
 * their child tables. Every placeholder, such as @agentId, @deviceId or @accessToken, is filled by
 * a parameter from DbParamGatewayHelper, so a placeholder name here must match the name passed to
 * CreateParameter there. The statements fall into three groups: agent rows, the registration flags
 * on Device, and per-device reads of inventory, firmware, consumables, counters and alerts. Most
 * per-device queries filter on the single @deviceId parameter that CreateDeviceIdDbParams builds.
 * The strings embed CRLF and tab characters only as whitespace, which the database ignores.
 */
namespace OBROVIK.DataAccess.Data.Gateway
{
    /// <summary>
    /// Only constant strings live here, so the class has no state and is never instantiated by the
    /// code shown.
    /// </summary>
    public class GatewayQueries
    {
        /// <summary>
        /// Reads every Agent row, since there is no WHERE clause. ISNULL turns a null user_name,
        /// password or description into an empty string, so readers never see DBNull for those
        /// three columns. The other columns, including access_code and both tokens, can still come
        /// back null.
        /// </summary>
        internal const string _getAgentInfo = "SELECT\r\n\t                                [agent_id] ,\r\n\t                                [device_rest_url],\r\n\t                                ISNULL([user_name],'') as [user_name],\r\n\t                                ISNULL([password],'') as [password],\r\n\t                                [access_code],\r\n\t                                ISNULL([description],'') as [description],\r\n\t                                [connection_mode],\r\n\t                                [device_registration_mode],\r\n                                    [access_token],\r\n                                    [refresh_token]\r\n                                FROM\r\n                                Agent";

        internal const string _deleteAgent = "DELETE FROM Agent where agent_id=@agentId";

        /// <summary>
        /// Inserts one agent with the ten columns that CreateAgentDBParams fills, in the same order
        /// and with matching names. The OUTPUT INSERTED.agent_internal_id clause returns the id the
        /// database generated as a one-row result. The caller therefore has to read that value
        /// rather than a rows-affected count.
        /// </summary>
        internal const string _createAgent = "INSERT INTO Agent\r\n                                (\r\n\t                                [agent_id] ,\r\n\t                                [device_rest_url],\r\n\t                                [user_name],\r\n\t                                [password],\r\n\t                                [access_code],\r\n\t                                [description],\r\n\t                                [connection_mode],\r\n\t                                [device_registration_mode],\r\n                                    [access_token],\r\n                                    [refresh_token]\r\n                                )\r\n                                OUTPUT INSERTED.agent_internal_id\r\n                                VALUES\r\n                                (\r\n                                    @agentId,\r\n                                    @deviceRestURL,\r\n                                    @userName,\r\n                                    @password,\r\n                                    @accessCode,\r\n                                    @description,\r\n                                    @connectionMode,\r\n                                    @deviceRegistrationMode,\r\n                                    @accessToken,\r\n                                    @refreshToken\r\n                                )";

        internal const string _updateAccessToken = "UPDATE Agent \r\n                                                     SET access_token = @accessToken";

        /// <summary>
        /// Resets every device registered with method 2 to not registered (registered_to_dordalix =
        /// 0) and switches its method to 1. Method 2 is the same set that
        /// _getOBROVIKRegisteredDevices reads, so after this runs that query returns no rows.
        /// </summary>
        internal const string _updateDeviceRegistrationStatusToNotRegistered = "UPDATE DEVICE \r\n                                                                    SET registered_to_dordalix = 0,dordalix_registration_method=1 where dordalix_registration_method=2";

        internal const string _updateSpecificDeviceRegistrationStatusToNotRegistered = "UPDATE DEVICE \r\n                                                                    SET registered_to_dordalix = 0,dordalix_registration_method=1 where device_id=@deviceId";

        public const string _selectDeviceRegistrationInformation = "\r\nSELECT \r\n                    dev.device_id,--0 device id\r\n                    dbi.model_name, --1\r\n                    dbi.base_model_name,--2\r\n                    dbi.serial_number, --3\r\n                    dbi.ip_address, --4\r\n                    dbi.description,--5 description\r\n\t\t\t\t    dev.brand_name,--6 vendor\r\n\t\t\t\t    dev.oem_brand_name,--7\r\n\t\t\t\t    dev.mac_address,--8 mac adr\r\n\t\t\t\t    dbi.host_name,--9 hostname\r\n\t\t\t\t    dev.asset_number,--10 assetnumber\r\n\t\t\t\t    dev.toner_container_name_black,--11\r\n\t\t\t\t    dev.toner_container_name_cyan,--12\r\n\t\t\t\t    dev.toner_container_name_magenta,--13\r\n\t\t\t\t    dev.toner_container_name_yellow,--14\r\n                    dev.toner_container_name_waste,--14\r\n\t\t\t\t    dev.print_speed,--15 print spd\r\n                    dc.support_duplexer,--16 duplex support\r\n                    dc.color_mono,--17 color support\r\n\t\t\t\t    dev.subnet_mask,--18\r\n                    df.system_firmware,--19\r\n                    df.scanner_firmware,--20\r\n                    df.fax_firmware_port1,--21\r\n                    df.fax_firmware_port2,--22\r\n                    df.panel_firmware,--23\r\n                    df.nic_firmware,--24\r\n                    df.hypas_emd_firmware,--25\r\n                    df.browser_firmware,--26\r\n                    df.engine_firmware,--27\r\n                    df.enhancement_package,--28\r\n                    df.color1_firmware,--29\r\n                    df.color2_firmware,--30\r\n                    df.fax_system_firmware,--31\r\n                    df.motor_firmware,--32\r\n                    df.highvolt_firmware,--33\r\n                    df.mailbox3000_firmware,--34\r\n                    df.finisher1000_firmware,--35\r\n                    df.finisher3000_mainframe_firmware,--36\r\n                    df.feeder3000_firmware,--37\r\n                    df.sleep_firmware,--38\r\n                    df.panel_optional_language_fw,--39\r\n                    df.optional_languages_firmware,--40\r\n                    df.panel_dictionary_firmware,--41\r\n                    df.feeder500_firmware,--42\r\n                    df.finisher3000_middle_firmware,--43\r\n                    df.color_table1_for_copy_firmware,--44\r\n                    df.color_table2_for_copy_firmware,--45\r\n                    df.solution_firmware,--46\r\n                    df.document_processor_firmware,--47\r\n                    df.feeder500_ex_firmware,--48\r\n                    df.subpanel_firmware,--49\r\n                    df.ocr_firmware,--50\r\n                    df.ecm_firmware,--51\r\n                    df.finisher300_inner_firmware,--52\r\n                    df.feeder_common_firmware,--53\r\n                    df.finisher10003000_main_firmware,--54\r\n                    df.optional_cassette2_firmware,--55\r\n                    df.optional_cassette3_firmware,--56\r\n                    df.optional_cassette4_firmware--57\r\n\r\n             FROM \r\n                [Device] dev\r\n                INNER JOIN [DeviceBaseInfo] dbi ON dev.device_id=dbi.device_id\r\n\t\t\t\tINNER JOIN [DeviceCapability] dc ON dev.device_id=dc.device_id\r\n\t\t\t\tINNER JOIN [DeviceFirmware] df ON dev.device_id=df.device_id\r\n\t\t\t --LEFT JOIN [Hypas] hy ON dev.device_id = hy.device_id\r\n\r\n\t\t\t --LEFT JOIN [DeviceMediaInput] dmi ON dev.device_id = dmi.device_id\r\n\t\t\t --LEFT JOIN [DeviceMemory] dmem ON dev.device_id = dmem.device_id\r\n             WHERE \r\n                dev.device_id = @deviceId;";

        /// <summary>
        /// Can return several rows for one device, one for each optional function, with its license
        /// type, remaining counts and expiration date.
        /// </summary>
        internal const string SelectOptionalFunctionsByDeviceIdMsSql = "SELECT [device_id]\r\n                  ,[type]\r\n                  ,[status]\r\n                  ,[license_type]\r\n                  ,[remaining_counts]\r\n                  ,[expiration_date]\r\n              FROM [OptionalFunctions]\r\n              WHERE [device_id] = @deviceId";

        /// <summary>
        /// Returns only category and name for each option unit. The device_id is not in the result,
        /// so the caller must already know which device it asked for.
        /// </summary>
        internal const string SelectDeviceOptionUnitsMsSql = "SELECT [unit_category]\r\n                  ,[unit_name]\r\n              FROM [DeviceOptionUnit]\r\n              WHERE [device_id] = @deviceId";

        /// <summary>
        /// Returns one row for each HyPAS application installed on the device, including its
        /// license and trial state. A device with no applications gives an empty result.
        /// </summary>
        internal const string SelectHyPASApplicationsMsSql = "SELECT [device_id]\r\n                  ,[application_id]\r\n                  ,[name]\r\n                  ,[status]\r\n                  ,[category]\r\n                  ,[license]\r\n                  ,[license_date]\r\n                  ,[type]\r\n                  ,[version]\r\n                  ,[remaining_trial_counts]\r\n                  ,[expiration_date_of_trial]\r\n                  ,[application_state]\r\n              FROM [HyPAS]\r\n              WHERE [device_id] = @deviceId";

        /// <summary>
        /// Joins DeviceBaseInfo with INNER, so a device with no base-info row returns nothing.
        /// DeviceConnectionParams and DeviceFirmware use LEFT joins, so their columns come back
        /// null when those rows are missing. Because of the .* wildcards, the set of columns
        /// returned follows the current table schema.
        /// </summary>
        public const string _getAdaptorParams = "SELECT [DeviceConnectionParams].*, [DeviceFirmware].*,\r\n                        [DeviceBaseInfo].[ip_address], \r\n                        [DeviceBaseInfo].[serial_number],\r\n                        [DeviceBaseInfo].[model_name],\r\n                        [DeviceBaseInfo].[base_model_name],\r\n                        [Device].[brand_name],\r\n                        [Device].is_local_device_agent,\r\n                        [DeviceFirmware].[system_firmware]\r\n                    FROM [Device] \r\n                        INNER JOIN [DeviceBaseInfo]\r\n                    ON [Device].[device_id] = [DeviceBaseInfo].[device_id]\r\n                        LEFT JOIN [DeviceConnectionParams]\r\n                    ON [Device].[device_id] = [DeviceConnectionParams].[device_id]\r\n                        LEFT JOIN [DeviceFirmware]\r\n                    ON [Device].[device_id] = [DeviceFirmware].[device_id]\r\n                        WHERE [Device].[device_id]=@deviceId";

        /// <summary>
        /// Picks the newest toner reading by added_time and pairs it with the container names from
        /// Device. With no DeviceToners row, the INNER join returns an empty result rather than a
        /// row of nulls.
        /// </summary>
        internal const string SelectCurrentDeviceConsumables = "SELECT\r\n                TOP(1) \r\n\t            t.toner_level_black,\r\n\t            t.toner_level_cyan,\r\n\t            t.toner_level_magenta,\r\n\t            t.toner_level_yellow,\r\n                t.toner_level_waste,\r\n\t            d.toner_container_name_black, \r\n\t            d.toner_container_name_cyan, \r\n\t            d.toner_container_name_magenta, \r\n\t            d.toner_container_name_yellow,\r\n                d.toner_container_name_waste,\r\n                t.added_time \r\n            FROM [Device] [d] \r\n                INNER JOIN [DeviceToners] [t]\r\n                ON [d].[device_id] = [t].[device_id]\r\n            WHERE d.device_id = @deviceId\r\n            ORDER BY t.added_time DESC";

        /// <summary>
        /// Takes the counter row with the highest id for the device as the latest one and returns
        /// all of its columns.
        /// </summary>
        internal const string SelectLastCounters = "SELECT TOP(1) * FROM [DeviceCounter] WHERE [device_id]=@deviceId ORDER BY [id] DESC";

        /// <summary>
        /// Returns only the alerts not yet marked completed (is_completed = 0), so once an alert is
        /// marked completed it drops out of the result.
        /// </summary>
        internal const string SelectAllCurrentDeviceAlerts = "\r\n            SELECT \r\n                [severity_level]\r\n                ,[training_level]\r\n                ,[group]\r\n                ,[group_index]\r\n                ,[location]\r\n                ,[code]\r\n                ,[description]\r\n                ,[receive_time] \r\n            FROM [DeviceAlerts]\r\n            WHERE \r\n                device_id=@deviceId AND\r\n                [is_completed] = 0";

        /// <summary>
        /// Compares registered_to_dordalix to the string 'true', which relies on the database converting
        /// it to a bit, and keeps only devices registered with method 2.
        /// </summary>
        internal const string _getOBROVIKRegisteredDevices = "SELECT device_id from Device where registered_to_dordalix='true' and dordalix_registration_method=2";
    }
}
