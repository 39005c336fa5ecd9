
/*
 * Holds the Firebird SQL texts used by this data-access layer as constants. The two select queries
 * each return one row per device, using that device's DeviceToners row with the highest id
 * together with its Device, DeviceBaseInfo and any DeviceFirmware data. The execute block removes
 * every device and its dependent rows. The remaining queries look up device ids or discovered_on
 * times by IP address or host name. The @deviceIds and @ipAddresses placeholders sit inside IN
 * (...) lists, so whatever replaces them must be valid there; FormatStringParameter builds a
 * quoted, comma-separated list of that kind.
 */
namespace CALBETIA.Service.Main.Assets.DataAccess
{
    /// <summary>
    /// Every member is an internal const string, so the texts are usable only inside this assembly
    /// and are fixed at build. Editing one query does not change another: the two selects repeat
    /// their column and GROUP BY lists in full, and the device tasks and IP/host lookups are
    /// separate texts.
    /// </summary>
    public sealed class FirebirdQuery
    {
        #region SELECT
        /// <summary>
        /// The derived table keeps each device's highest DeviceToners id, and the join back on both
        /// device_id and id brings in exactly that toner row. For example, a device with toner rows
        /// 5 and 9 is read from row 9. The INNER JOINs drop any device that has no toner row, no
        /// Device row or no DeviceBaseInfo row. The LEFT JOIN keeps devices without firmware and
        /// returns null for system_firmware and engine_firmware. The GROUP BY lists every selected
        /// column, so it only merges rows that are completely identical. A device with two
        /// different DeviceFirmware rows still returns two rows.
        /// </summary>
        internal const string SelectDeviceInformationByDeviceIds = @"SELECT 
	            ""d"".""device_id""
	            ,""base_model_name""
	            ,""brand_name""
	            ,""ip_address""
	            ,""host_name""
	            ,""model_name""
	            ,""serial_number""
	            ,""status""
                ,""system_firmware""
                ,""engine_firmware""

	            ,""toner_container_name_black""
                ,""toner_container_name_cyan""
                ,""toner_container_name_yellow""
                ,""toner_container_name_magenta""
                ,""toner_container_name_waste""

	            ,""toner_level_black""
                ,""toner_level_cyan""
                ,""toner_level_yellow""
                ,""toner_level_magenta""
                ,""toner_level_waste""                
            FROM 
	            (
		            SELECT ""dt"".""device_id"", MAX(""dt"".""id"") AS ""id""
		            FROM ""DeviceToners"" ""dt""
		            WHERE ""dt"".""device_id"" IN (@deviceIds)
		            GROUP BY ""dt"".""device_id""
	            ) AS ""max_id""

	            INNER JOIN ""DeviceToners"" AS ""dt""
			            ON ""max_id"".""device_id"" = ""dt"".""device_id"" AND ""max_id"".""id"" = ""dt"".""id""
	            INNER JOIN ""Device"" AS ""d""
			            ON ""max_id"".""device_id"" = ""d"".""device_id""
	            INNER JOIN ""DeviceBaseInfo"" AS ""dbi""
			            ON ""max_id"".""device_id"" = ""dbi"".""device_id""
                LEFT JOIN ""DeviceFirmware"" AS ""df""
                        ON ""df"".""device_id"" = ""d"".""device_id""
            GROUP BY
	             ""d"".""device_id""
	            ,""base_model_name""
	            ,""brand_name""
	            ,""ip_address""
	            ,""host_name""
	            ,""model_name""
	            ,""serial_number""
	            ,""status""
                ,""system_firmware""
                ,""engine_firmware""

	            ,""toner_container_name_black""
                ,""toner_container_name_cyan""
                ,""toner_container_name_yellow""
                ,""toner_container_name_magenta""
                ,""toner_container_name_waste""

	            ,""toner_level_black""
                ,""toner_level_cyan""
                ,""toner_level_yellow""
                ,""toner_level_magenta""
                ,""toner_level_waste""";

        /// <summary>
        /// This is the same query as SelectDeviceInformationByDeviceIds without the id filter. Keep
        /// the column lists of the two queries identical so one row reader serves both.
        /// </summary>
        internal const string SelectAllDeviceInformation = @"SELECT 
	            ""d"".""device_id""
	            ,""base_model_name""
	            ,""brand_name""
	            ,""ip_address""
	            ,""host_name""
	            ,""model_name""
	            ,""serial_number""
	            ,""status""
                ,""system_firmware""
                ,""engine_firmware""

	            ,""toner_container_name_black""
                ,""toner_container_name_cyan""
                ,""toner_container_name_yellow""
                ,""toner_container_name_magenta""
                ,""toner_container_name_waste""

	            ,""toner_level_black""
                ,""toner_level_cyan""
                ,""toner_level_yellow""
                ,""toner_level_magenta""
                ,""toner_level_waste""
            FROM 
	            (
		            SELECT ""dt"".""device_id"", MAX(""dt"".""id"") AS ""id""
		            FROM ""DeviceToners"" ""dt""
		            
		            GROUP BY ""dt"".""device_id""
	            ) AS ""max_id""

	            INNER JOIN ""DeviceToners"" AS ""dt""
			            ON ""max_id"".""device_id"" = ""dt"".""device_id"" AND ""max_id"".""id"" = ""dt"".""id""
	            INNER JOIN ""Device"" AS ""d""
			            ON ""max_id"".""device_id"" = ""d"".""device_id""
	            INNER JOIN ""DeviceBaseInfo"" AS ""dbi""
			            ON ""max_id"".""device_id"" = ""dbi"".""device_id""
                LEFT JOIN ""DeviceFirmware"" AS ""df""
                        ON ""df"".""device_id"" = ""d"".""device_id""
            GROUP BY
	             ""d"".""device_id""
	            ,""base_model_name""
	            ,""brand_name""
	            ,""ip_address""
	            ,""host_name""
	            ,""model_name""
	            ,""serial_number""
	            ,""status""
                ,""system_firmware""
                ,""engine_firmware""

	            ,""toner_container_name_black""
                ,""toner_container_name_cyan""
                ,""toner_container_name_yellow""
                ,""toner_container_name_magenta""
                ,""toner_container_name_waste""

	            ,""toner_level_black""
                ,""toner_level_cyan""
                ,""toner_level_yellow""
                ,""toner_level_magenta""
                ,""toner_level_waste""";
        #endregion

        #region Delete
        /// <summary>
        /// Dependent tables are cleared before Device and DeviceBaseInfo. AlertDetails goes first
        /// because its rows are found through EventTracking, which is deleted next. The loop walks
        /// every row of Device, one device_id per pass.
        /// </summary>
        internal const string DeleteDevices = @"EXECUTE BLOCK
AS
	DECLARE VARIABLE deviceIds VARCHAR(64);
BEGIN
	FOR SELECT ""device_id"" FROM ""Device"" INTO :deviceIds
		DO
		BEGIN
			DELETE FROM ""AlertDetails"" 
			WHERE ""event_track_id"" IN (SELECT ""event_tracking_id"" as event_track_id FROM ""EventTracking"" WHERE ""device_id"" IN (:deviceIds));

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
            
			DELETE FROM ""Device""
            WHERE ""device_id"" IN (:deviceIds);

			DELETE FROM ""DeviceBaseInfo""
            WHERE ""device_id"" IN (:deviceIds);
		END
    END";
        #endregion

        #region DELETE
        /// <summary>
        /// The task_type value is kept exactly as the Tasks table stores it.
        /// </summary>
        internal const string DeleteDeviceTasks = @"DELETE FROM ""Tasks"" WHERE ""task_type"" = 4";

        /// <summary>
        /// The columns are upper-cased, so callers must pass upper-case values. A match on either
        /// the IP address or the host name returns the device. Only devices that have both a Device
        /// row and a DeviceBaseInfo row are found.
        /// </summary>
        internal const string GetAvailableDeviceIdsByIpAddressesFirebird = @"SELECT ""DeviceBaseInfo"".""device_id""
              FROM ""DeviceBaseInfo""
			  INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              WHERE UPPER(""DeviceBaseInfo"".""ip_address"") IN (@ipAddresses) OR UPPER(""DeviceBaseInfo"".""host_name"") IN (@ipAddresses)";

        /// <summary>
        /// Unlike the query above, this one has no UPPER, so values must match the stored case
        /// exactly.
        /// </summary>
        internal const string GetAvailableDiscoveredOnTimeByIpAddresses = @"SELECT ""Device"".""discovered_on""
              FROM ""Device""
              INNER JOIN ""DeviceBaseInfo"" ON ""Device"".""device_id"" = ""DeviceBaseInfo"".""device_id""
              WHERE (""DeviceBaseInfo"".""ip_address"" IN (@ipAddresses) OR ""DeviceBaseInfo"".""host_name"" IN (@ipAddresses))";
        #endregion

    }
}
