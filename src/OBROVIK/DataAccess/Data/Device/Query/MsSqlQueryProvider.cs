/*
 * Supplies the T-SQL text that the device data layer runs on SQL Server. Each property overrides a
 * Query.QueryProvider member and returns a fixed statement with named @parameters, and the two
 * paging methods build the device-list query at run time. The class keeps no state, and binding
 * and execution happen in its callers. A device is split over a DeviceBaseInfo row and a Device
 * row that share device_id. A base row with no Device row marks a deleted device, the state
 * DeleteDevices leaves and RestoreDevices clears. Upserts run an UPDATE and then INSERT only when
 * @@ROWCOUNT is 0.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System;
using System.Text;
using static OBROVIK.DataAccess.Data.Device.Query.Queries;

namespace OBROVIK.DataAccess.Data.Device.Query
{
    /// <summary>
    /// Most getters return a verbatim literal, so repeated reads give identical text. The members
    /// that delegate to Queries return whatever those members hold. Three getters,
    /// SelectAllDevicesConnectionParams, SelectDeviceLifeCounters and
    /// SelectAllCurrentDeviceAlertsWithCounters, throw NotImplementedException on every read.
    /// Statements name tables with square brackets in some places and double quotes in others, and
    /// both forms refer to the same tables.
    /// </summary>
    internal sealed class MsSqlQueryProvider : Query.QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Returns a row only if the id exists in DeviceBaseInfo. That includes deleted devices,
        /// which keep their base row.
        /// </summary>
        internal override string SelectDeviceId => @"SELECT [device_id]
              FROM [DeviceBaseInfo]
              WHERE [device_id] = @device_id";

        internal override string SelectDeviceIds => @"SELECT [device_id]
              FROM [DeviceBaseInfo]
              WHERE [device_id] IN (@deviceIds)";

        /// <summary>
        /// Counts activity rows, not distinct devices. A device with several history rows is
        /// counted several times.
        /// </summary>
        internal override string SelectDeviceCountWithPollingActivity => @"SELECT COUNT(""device_id"") FROM ""DeviceActivityHistory""";

        /// <summary>
        /// Includes deleted devices, since their base rows remain. SelectDiscoveredDevicesCount
        /// counts only live Device rows.
        /// </summary>
        internal override string SelectDeviceCount => @"SELECT COUNT(*) AS [device_count]
              FROM [DeviceBaseInfo]";

        /// <summary>
        /// Counts Device rows only, so deleted devices are left out. Where every Device row has a
        /// base row, SelectDeviceCount minus this count gives the number of deleted devices still
        /// holding a base row. For example, 120 base rows and 115 Device rows mean 5 devices are in
        /// the deleted state.
        /// </summary>
        internal override string SelectDiscoveredDevicesCount => @"SELECT COUNT(*) AS [device_count]
              FROM [Device]";

        internal override string InsertDeviceQuery => @"INSERT INTO [DeviceBaseInfo]
                  ([serial_number]
                  ,[device_id]
                  ,[model_name]
                  ,[base_model_name]
                  ,[ip_address]
                  ,[sortable_ip]
                  ,[host_name]
                  ,[description])
              VALUES
                  (@serial_number
                  ,@device_id
                  ,@model_name
                  ,@base_model_name
                  ,@ip_address
                  ,@sortable_ip
                  ,@host_name
                  ,@description);

            INSERT INTO [Device]
                  ([device_id]
                  ,[status]
                  ,[subnet_mask]
                  ,[mac_address]
                  ,[brand_name]
                  ,[oem_brand_name]
                  ,[discovered_on]
                  ,[sys_location]
                  ,[print_speed]
                  ,[server_url]
                  ,[is_local_device_agent]
                  ,[authenticate_mode]
                  ,[equipment_id]
                  ,[time_zone])
              VALUES
                  (@device_id
                  ,@status
                  ,@subnet_mask
                  ,@mac_address
                  ,@brand_name
                  ,@oem_brand_name
                  ,@discovered_on
                  ,@sys_location
                  ,@print_speed
                  ,@server_url
                  ,@is_lda
                  ,@authenticate_mode
                  ,@equipment_id
                  ,@time_zone);
                              
              INSERT INTO [DeviceCapability]
                  ([device_id]
                  ,[is_scan_extension_activated]
                  ,[is_pdf_searchable]
                  ,[support_hdd_ssd]
                  ,[support_fax]
                  ,[is_optional_hdd_installed]
                  ,[support_duplexer]
                  ,[color_mono]
                  ,[is_location_writable]
                  ,[is_asset_number_writable])
              VALUES
                  (@device_id
                  ,@is_scan_extension_activated
                  ,@is_pdf_searchable
                  ,@support_hdd_ssd
                  ,@support_fax
                  ,@is_optional_hdd_installed
                  ,@support_duplexer
                  ,@color_mono
                  ,@is_location_writable
                  ,@is_asset_number_writable);";

        /// <summary>
        /// Like InsertDeviceQuery, but no DeviceCapability row is written. That row is added later
        /// by the capability upsert, whose INSERT branch covers a missing row.
        /// </summary>
        internal override string InsertDeviceGatewayQuery => @"INSERT INTO [DeviceBaseInfo]
                  ([serial_number]
                  ,[device_id]
                  ,[model_name]
                  ,[base_model_name]
                  ,[ip_address]
                  ,[sortable_ip]
                  ,[host_name]
                  ,[description])
              VALUES
                  (@serial_number
                  ,@device_id
                  ,@model_name
                  ,@base_model_name
                  ,@ip_address
                  ,@sortable_ip
                  ,@host_name
                  ,@description);

            INSERT INTO [Device]
                  ([device_id]
                  ,[status]
                  ,[subnet_mask]
                  ,[mac_address]
                  ,[brand_name]
                  ,[oem_brand_name]
                  ,[discovered_on]
                  ,[sys_location]
                  ,[print_speed]
                  ,[server_url]
                  ,[is_local_device_agent]
                  ,[authenticate_mode]
                  ,[equipment_id]
                  ,[time_zone])
              VALUES
                  (@device_id
                  ,@status
                  ,@subnet_mask
                  ,@mac_address
                  ,@brand_name
                  ,@oem_brand_name
                  ,@discovered_on
                  ,@sys_location
                  ,@print_speed
                  ,@server_url
                  ,@is_lda
                  ,@authenticate_mode
                  ,@equipment_id
                  ,@time_zone);";

        /// <summary>
        /// The three UPDATEs match no rows for a device missing from a table and create nothing.
        /// DeviceCapability must already exist, as InsertDeviceQuery ensures. connected_on is set
        /// from the server clock, not from a parameter. host_name is not changed here.
        /// </summary>
        internal override string UpdateDeviceQuery => @"UPDATE [DeviceBaseInfo]
              SET [serial_number] = @serial_number
                  ,[model_name] = @model_name
                  ,[base_model_name] = @base_model_name
                  ,[ip_address] = @ip_address
                  ,[sortable_ip] = @sortable_ip
                  ,[description] = @description
              WHERE [device_id] = @device_id;
              
              UPDATE [Device]
              SET [status] = @status
                  ,[subnet_mask] = @subnet_mask
                  ,[connected_on] = CURRENT_TIMESTAMP
                  ,[sys_location] = @sys_location
                  ,[print_speed] = @print_speed
                  ,[server_url] = @server_url
                  ,[is_local_device_agent] = @is_lda
                  ,[authenticate_mode] = @authenticate_mode
                  ,[oem_brand_name] = @oem_brand_name
                  ,[equipment_id] = @equipment_id
                  ,[time_zone] = @time_zone
              WHERE [device_id] = @device_id;
              
              UPDATE [DeviceCapability]
              SET [is_scan_extension_activated] = @is_scan_extension_activated
                  ,[is_pdf_searchable] = @is_pdf_searchable
                  ,[support_hdd_ssd] = @support_hdd_ssd
                  ,[support_fax] = @support_fax
                  ,[is_optional_hdd_installed] = @is_optional_hdd_installed
                  ,[support_duplexer] = @support_duplexer
                  ,[color_mono] = @color_mono
                  ,[is_location_writable] = @is_location_writable
                  ,[is_asset_number_writable] = @is_asset_number_writable
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// A reduced update: serial, model, print speed, brand and capabilities are left untouched.
        /// </summary>
        internal override string UpdateDeviceGatewayQuery => @"UPDATE [DeviceBaseInfo]
              SET [ip_address] = @ip_address
                  ,[sortable_ip] = @sortable_ip
                  ,[description] = @description
              WHERE [device_id] = @device_id;
              
              UPDATE [Device]
              SET [status] = @status
                  ,[subnet_mask] = @subnet_mask
                  ,[connected_on] = CURRENT_TIMESTAMP
                  ,[sys_location] = @sys_location
                  ,[server_url] = @server_url
                  ,[is_local_device_agent] = @is_lda
                  ,[authenticate_mode] = @authenticate_mode
                  ,[equipment_id] = @equipment_id
                  ,[time_zone] = @time_zone
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Matches on the stored address, so every device sharing that IP address gets the status.
        /// </summary>
        internal override string UpdateDeviceStatusByIpAddressQuery => @"UPDATE d
              SET d.[status] = @status
              FROM Device d INNER JOIN DeviceBaseInfo dbi ON d.device_id = dbi.device_id
              WHERE dbi.[ip_address] = @ipAddress";

        /// <summary>
        /// Sets only status for one device. A missing Device row, as for a deleted device, matches
        /// nothing and raises no error. Status 12 is read by CountNotConnectedDevices,
        /// DeleteOnlineDeviceOfflineLog and SelectOnlineJalrovikDevicesBaseInfoLight as not
        /// connected, so writing 12 here changes what those statements return.
        /// </summary>
        internal override string UpdateDeviceStatusQuery => @"UPDATE [Device]
              SET [status] = @status
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Writes authenticate_mode alone, and GetDeviceAuthenticationMode reads the same column
        /// back. UpdateDeviceQuery, UpdateDeviceGatewayQuery and UpdateDeviceTable also overwrite
        /// this column, so a later run of any of them replaces a value set here.
        /// </summary>
        internal override string UpdateDeviceAuthenticationModeQuery => @"UPDATE [Device]
              SET [authenticate_mode] = @authenticate_mode
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Writes status and registered_to_dordalix in one statement, so both change together or
        /// neither changes. UpdateDeviceManagementStatus writes only the flag, and
        /// UpdateDeviceStatusQuery writes only status.
        /// </summary>
        internal override string UpdateDeviceStatusesQuery => @"UPDATE [Device]
              SET [status] = @status
                  ,[registered_to_dordalix] = @registered_to_dordalix
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Reads DeviceBaseInfo with no join, so deleted devices are included and no Device columns
        /// such as brand or status are available. SelectDeviceGroupedBaseInfoLight returns the same
        /// columns plus two firmware columns. Ids without a base row simply yield no row.
        /// </summary>
        internal override string SelectDeviceBaseInfoLight => @"SELECT [device_id]
                  ,[model_name]
                  ,[base_model_name]
                  ,[serial_number]
                  ,[ip_address]
                  ,[description]
              FROM [DeviceBaseInfo]
              WHERE [device_id] IN (@deviceIds)";

        /// <summary>
        /// Returns the id only when the base row exists and the Device row does not. An unknown id
        /// and a live device both give no row, so callers test for a row, not a value. This applies
        /// the same deleted-device rule as GetDeletedDeviceIds, but to one id.
        /// </summary>
        internal override string IsDeviceDeleted => @"SELECT [device_id]
              FROM [DeviceBaseInfo]
              WHERE [device_id] = @device_id
                  AND NOT EXISTS (SELECT [device_id] FROM [Device] WHERE [device_id] = @device_id)";

        /// <summary>
        /// A deleted or unknown device returns no row at all. A row whose column is NULL means the
        /// Device row exists but holds no mode, so the two cases must be handled apart.
        /// </summary>
        internal override string GetDeviceAuthenticationMode => @"SELECT [Device].[authenticate_mode]
              FROM [Device]
              WHERE [Device].[device_id] = @device_id";

        /// <summary>
        /// The LEFT JOIN keeps devices that have no DeviceFirmware row and returns NULL
        /// system_firmware and engine_firmware for them. The query starts from DeviceBaseInfo, so
        /// deleted devices are listed too. DeleteDevices removes their firmware rows, so those
        /// devices get NULL firmware columns.
        /// </summary>
        internal override string SelectDeviceGroupedBaseInfoLight => @"SELECT [DeviceBaseInfo].[device_id]
                  ,[DeviceBaseInfo].[model_name]
                  ,[DeviceBaseInfo].[base_model_name]
                  ,[DeviceBaseInfo].[serial_number]
                  ,[DeviceBaseInfo].[ip_address]
                  ,[DeviceBaseInfo].[description]
                  ,[DeviceFirmware].[system_firmware]
                  ,[DeviceFirmware].[engine_firmware]
              FROM [DeviceBaseInfo]
              LEFT JOIN [DeviceFirmware]
                  ON [DeviceBaseInfo].[device_id] = [DeviceFirmware].[device_id]
              WHERE [DeviceBaseInfo].[device_id] IN (@deviceIds)";

        /// <summary>
        /// Lists every live device with no filter. The inner join drops base rows that have no
        /// Device row, so deleted devices are excluded. The unqualified is_local_device_agent must
        /// exist in only one of the two joined tables, or SQL Server rejects the name as ambiguous.
        /// </summary>
        internal override string SelectDevicesBaseInfoLight => @"SELECT [DeviceBaseInfo].[device_id]
                  ,[DeviceBaseInfo].[model_name]
                  ,[DeviceBaseInfo].[base_model_name]
                  ,[DeviceBaseInfo].[serial_number]
                  ,[DeviceBaseInfo].[ip_address]
                  ,[DeviceBaseInfo].[description]
                  ,""is_local_device_agent""
              FROM [DeviceBaseInfo]
              INNER JOIN [Device] ON [DeviceBaseInfo].[device_id] = [Device].[device_id]";

        /// <summary>
        /// Online is defined by status != 12. The same code marks a device as not connected in
        /// CountNotConnectedDevices and the offline-log cleanup.
        /// </summary>
        internal override string SelectOnlineJalrovikDevicesBaseInfoLight => @"SELECT [DeviceBaseInfo].[device_id]
                  ,[DeviceBaseInfo].[model_name]
                  ,[DeviceBaseInfo].[base_model_name]
                  ,[DeviceBaseInfo].[serial_number]
                  ,[DeviceBaseInfo].[ip_address]
                  ,[DeviceBaseInfo].[description]
                  ,""is_local_device_agent""
              FROM [DeviceBaseInfo]
              INNER JOIN [Device] ON [DeviceBaseInfo].[device_id] = [Device].[device_id]
              WHERE [brand_name] = 'jalrovik' 			  
			  AND [status] != 12";

        /// <summary>
        /// The left join keeps deleted devices, whose base row remains after the Device row is
        /// gone. For them, the Device columns are NULL and is_deleted is 1.
        /// </summary>
        internal override string SelectDeviceFilterInfo => @"SELECT 
	            [DeviceBaseInfo].[device_id],
	            [DeviceBaseInfo].[model_name],
	            [DeviceBaseInfo].[base_model_name],
	            [Device].[brand_name],
	            [Device].[status],
	            [Device].[is_local_device_agent],
	            CASE WHEN [Device].[device_id] IS NULL THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END AS [is_deleted]
            FROM
	            [DeviceBaseInfo] LEFT OUTER JOIN [Device] ON [DeviceBaseInfo].[device_id] = [Device].[device_id]
            WHERE 
	            [DeviceBaseInfo].[device_id] IN (@deviceIds)";

        /// <summary>
        /// The extra tables join through Device.device_id, so for deleted devices all of those
        /// columns are NULL. The * expansions repeat device_id; readers that map by name must not
        /// depend on which copy they get.
        /// </summary>
        internal override string SelectFullDeviceFilterInfo => @"SELECT [DeviceBaseInfo].[device_id] as [device_id]
              ,[DeviceBaseInfo].[model_name]
              ,[DeviceBaseInfo].[base_model_name]
              ,[DeviceBaseInfo].[ip_address]
              ,[DeviceBaseInfo].[serial_number]
              ,[DeviceBaseInfo].[domain_name]
              ,[DeviceBaseInfo].[host_name]
              ,[Device].[brand_name]
              ,[Device].[status]
              ,[Device].[is_local_device_agent]
              ,[DeviceFirmware].[system_firmware]
              ,[Device].[mac_address]
              ,CASE 
                  WHEN [Device].[device_id] IS NOT NULL
                      THEN CAST(0 AS BIT)
                  ELSE CAST(1 AS BIT)
                  END AS [is_deleted]
              ,[DeviceConnectionParams].*
              ,[DeviceCapability].*
          FROM [DeviceBaseInfo]
          LEFT JOIN [Device] ON [DeviceBaseInfo].[device_id] = [Device].[device_id]
          LEFT JOIN [DeviceConnectionParams] ON [DeviceConnectionParams].[device_id] = [Device].[device_id]
          LEFT JOIN [DeviceCapability] ON [DeviceCapability].[device_id] = [Device].[device_id]
          LEFT JOIN [DeviceFirmware] ON [DeviceFirmware].[device_id] = [Device].[device_id]
          WHERE [DeviceBaseInfo].[device_id] IN (@deviceIds)";

        /// <summary>
        /// Reads Device only, so deleted and unknown ids are absent from the result. Callers should
        /// not assume one row for each requested id, and an empty result can mean that every id is
        /// deleted.
        /// </summary>
        internal override string SelectDeviceStatuses => @"SELECT [device_id]
                  ,[status]
              FROM [Device]
              WHERE [device_id] IN (@deviceIds)";

        /// <summary>
        /// Child tables are cleared before Device so that any foreign keys pointing at Device do
        /// not block the final delete. AlertDetails is removed first because it is reached through
        /// EventTracking ids, which are deleted next. DeviceBaseInfo is intentionally left in
        /// place; a base row with no Device row is how deleted devices are recognised elsewhere.
        /// Any new table that references a device needs a delete line added here, before Device.
        /// </summary>
        internal override string DeleteDevices => @"   DELETE FROM [AlertDetails] 
                 WHERE [event_track_id] IN (SELECT [event_tracking_id] as event_track_id FROM [EventTracking] WHERE [device_id] IN (@deviceIds));

                 DELETE FROM [EventTracking]
                 WHERE [device_id] IN (@deviceIds);

                 DELETE FROM [AddressBookContact]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [AlertNotification]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [AddressBookOneTouchKey]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [AddressBookGroup]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceMemory]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceActivityHistory]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceMediaInput]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceCounter]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceConnectionParams]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceCertificates]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceCapability]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceAlerts]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceToners]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceTag]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DevicePanelMessage]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceOptionUnit]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [HyPAS]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [HyPASActivationCache]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [OptionalFunctions]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [TriggerTaskDeviceMapping]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [TaskDeviceMapping]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceMessageBoard]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [TonerPredictionInfo]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [ReportTemplateDevices]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [OptionalFunctinActivationInfo]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [MessageBoardItem]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceFirmware]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceNotifications]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceSettingsTaskInfo]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [DeviceNotificationTmplTrg]
                 WHERE [device_id] IN (@deviceIds);
                 DELETE FROM [Device]
                 WHERE[device_id] IN(@deviceIds);";

        /// <summary>
        /// Removes the remaining base rows of devices already deleted from Device. The base row is
        /// the last trace of a deleted device, and its absence takes the device off the deleted
        /// list.
        /// </summary>
        internal override string RestoreDevices => @"DELETE FROM [DeviceBaseInfo]
              WHERE [device_id] IN (@deviceIds)";

        /// <summary>
        /// Changes only registered_to_dordalix. SelectUnregisteredDevices treats 0 and NULL alike,
        /// so writing either one puts the device on that list. GetRegisteredUsbDeviceIdsByAddress
        /// requires the value 1.
        /// </summary>
        internal override string UpdateDeviceManagementStatus => @"UPDATE [Device]
              SET [registered_to_dordalix] = @registered_to_dordalix
              WHERE [device_id] = @device_id";

        /// <summary>
        /// A device counts as deleted when its base row exists but its Device row does not. That is
        /// the state DeleteDevices leaves behind.
        /// </summary>
        internal override string GetDeletedDeviceIds => @"SELECT [device_id]
              FROM [DeviceBaseInfo]
              WHERE [device_id] NOT IN (SELECT [device_id] FROM [Device])";

        /// <summary>
        /// Each list value is compared with both ip_address and host_name, so one list may mix
        /// addresses and host names. Only DeviceBaseInfo is read, so deleted devices match as well.
        /// GetAvailableDeviceIdsByIpAddresses is the variant that returns live devices only.
        /// </summary>
        internal override string GetDeviceIdsByIpAddresses => @"SELECT [device_id]
              FROM [DeviceBaseInfo]
              WHERE [ip_address] IN (@ipAddresses) OR [host_name] IN (@ipAddresses)";

        /// <summary>
        /// The inner join to Device drops deleted devices. A device that matches by both address
        /// and host name still appears once, since the OR is tested once per joined row. Two
        /// devices sharing one address both come back.
        /// </summary>
        internal override string GetAvailableDeviceIdsByIpAddresses => @"SELECT [DeviceBaseInfo].[device_id]
              FROM [DeviceBaseInfo]
			  INNER JOIN [Device] ON [DeviceBaseInfo].[device_id] = [Device].[device_id]
              WHERE [DeviceBaseInfo].[ip_address] IN (@ipAddresses) OR [DeviceBaseInfo].[host_name] IN (@ipAddresses)";

        /// <summary>
        /// Returns id and serial pairs, so each result can be mapped back to its requested id.
        /// Deleted devices keep their serial here, because only DeviceBaseInfo is read.
        /// </summary>
        internal override string SelectSerialNumbersByDeviceIds => @"SELECT [device_id]
                  ,[serial_number]
              FROM [DeviceBaseInfo]
              WHERE [device_id] IN (@deviceIds)";

        /// <summary>
        /// Reverse lookup of SelectSerialNumbersByDeviceIds. Nothing in this text requires serial
        /// numbers to be unique, so one serial can yield several device ids. Deleted devices are
        /// included.
        /// </summary>
        internal override string SelectDeviceIdsBySerialNumbers => @"SELECT [device_id]
                  ,[serial_number]
              FROM [DeviceBaseInfo]
              WHERE [serial_number] IN (@serialNumbers)";

        /// <summary>
        /// SELECT * over both tables returns device_id twice, once from each side. Because of the
        /// LEFT JOIN, a device with no connection row still returns one row, with NULL connection
        /// columns. A deleted device returns nothing, since the query starts from Device.
        /// </summary>
        internal override string SelectDeviceConnectionParams => @"SELECT *
              FROM [Device] AS [d]
              LEFT JOIN [DeviceConnectionParams] AS [dcp]
                  ON [d].[device_id] = [dcp].[device_id]
              WHERE [d].[device_id] = @device_id";

        /// <summary>
        /// This statement is not provided for SQL Server. Reading the property throws, so no caller
        /// on this provider may touch it.
        /// </summary>
        internal override string SelectAllDevicesConnectionParams => throw new NotImplementedException("Shouldn't be used");

        /// <summary>
        /// DeviceFirmware.* already includes system_firmware. Selecting it again returns a
        /// duplicate column name. Devices without connection or firmware rows still return a row,
        /// with NULLs in those columns.
        /// </summary>
        internal override string SelectDeviceAdaptorParams => @"SELECT [DeviceConnectionParams].*
                  ,[DeviceFirmware].*
                  ,[DeviceBaseInfo].[ip_address]
                  ,[DeviceBaseInfo].[serial_number]
                  ,[DeviceBaseInfo].[model_name]
                  ,[DeviceBaseInfo].[base_model_name]
                  ,[DeviceBaseInfo].[domain_name]
                  ,[DeviceBaseInfo].[host_name]
                  ,[Device].[brand_name]
                  ,[Device].[is_local_device_agent]
                  ,[DeviceFirmware].[system_firmware]
                  ,[Device].[mac_address]
              FROM [DeviceBaseInfo]
              INNER JOIN [Device]
                  ON [DeviceBaseInfo].[device_id] = [Device].[device_id]
              LEFT JOIN [DeviceConnectionParams]
                  ON [Device].[device_id] = [DeviceConnectionParams].[device_id]
              LEFT JOIN [DeviceFirmware]
                  ON [Device].[device_id] = [DeviceFirmware].[device_id]
              WHERE [Device].[device_id] = @device_id";

        /// <summary>
        /// Looks up by address. If several devices share an IP address, more than one row is
        /// returned.
        /// </summary>
        internal override string SelectDeviceAdaptorParamsByIpAddress => @"SELECT [DeviceConnectionParams].*
                  ,[DeviceFirmware].*
                  ,[DeviceBaseInfo].[ip_address]
                  ,[DeviceBaseInfo].[serial_number]
                  ,[DeviceBaseInfo].[model_name]
                  ,[DeviceBaseInfo].[base_model_name]
                  ,[DeviceBaseInfo].[domain_name]
                  ,[DeviceBaseInfo].[host_name]
                  ,[Device].[brand_name]
                  ,[Device].[is_local_device_agent]
                  ,[DeviceFirmware].[system_firmware]
                  ,[Device].[mac_address]
              FROM [DeviceBaseInfo]
              INNER JOIN [Device]
                  ON [DeviceBaseInfo].[device_id] = [Device].[device_id]
              LEFT JOIN [DeviceConnectionParams]
                  ON [Device].[device_id] = [DeviceConnectionParams].[device_id]
              LEFT JOIN [DeviceFirmware]
                  ON [Device].[device_id] = [DeviceFirmware].[device_id]
              WHERE [DeviceBaseInfo].[ip_address] = @ipAddress";

        /// <summary>
        /// The table and column names use double quotes. This works on SQL Server only while
        /// QUOTED_IDENTIFIER is ON, which is the SqlClient default. The same applies wherever
        /// double-quoted names appear in this class.
        /// </summary>
        internal override string InsertConnSettings => @"INSERT INTO ""DeviceConnectionParams""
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

        /// <summary>
        /// Updates nothing if no connection row exists yet. Use InsertConnSettings first for a new
        /// device.
        /// </summary>
        internal override string UpdateConnSettings => @"UPDATE ""DeviceConnectionParams""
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

        /// <summary>
        /// Writes only username and password on the connection row, so SNMP and v3 settings keep
        /// their values. Like UpdateConnSettings, it changes nothing when the device has no
        /// connection row yet.
        /// </summary>
        internal override string UpdateCredentials => @"UPDATE ""DeviceConnectionParams""
            SET ""username"" = @username,
                ""password"" = @password
            WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Changes sys_location alone. UpdateDeviceQuery, UpdateDeviceGatewayQuery and
        /// UpdateDeviceTable also write this column, so whichever statement runs last decides the
        /// stored value.
        /// </summary>
        internal override string UpdateDeviceSysLocation => @"UPDATE [Device]
              SET [sys_location] = @sys_location
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Writes only asset_number. UpdateDeviceTable also sets this column. The two device-wide
        /// updates do not, so a rediscovery through them leaves the asset number as it was.
        /// </summary>
        internal override string UpdateDeviceAssetNumber => @"UPDATE [Device]
              SET [asset_number] = @asset_number
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Container names and exchange-period values are stored on Device, one current set per
        /// device that each call overwrites. FromTablesQueryPart takes the smallest of the four
        /// exchange periods as toner_prediction, and MIN skips NULL colours. For example, periods
        /// of 30, 12, NULL and 45 give 12. The waste container has a name here but no exchange
        /// period.
        /// </summary>
        internal override string UpdateDeviceTonersTable => @"UPDATE [Device]
              SET [toner_container_name_black] = @toner_container_name_black
                  ,[toner_container_name_cyan] = @toner_container_name_cyan
                  ,[toner_container_name_yellow] = @toner_container_name_yellow
                  ,[toner_container_name_magenta] = @toner_container_name_magenta
                  ,[toner_container_name_waste] = @toner_container_name_waste
                  ,[toner_exch_perd_black] = @toner_exch_perd_black
                  ,[toner_exch_perd_cyan] = @toner_exch_perd_cyan
                  ,[toner_exch_perd_yellow] = @toner_exch_perd_yellow
                  ,[toner_exch_perd_magenta] = @toner_exch_perd_magenta
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Sets ten Device columns in one statement. A parameter bound with a NULL value stores
        /// NULL rather than keeping the old value, and an unbound parameter fails the whole
        /// statement. Status, connection time and the registration flag are not touched.
        /// </summary>
        internal override string UpdateDeviceTable => @"UPDATE [Device]
              SET [sys_location] = @sys_location
                 ,[print_speed] = @print_speed
                 ,[asset_number] = @asset_number
                 ,[authenticate_mode] = @authenticate_mode
                 ,[equipment_id] = @equipment_id
                 ,[import_status] = @import_status
                 ,[pnp_id] = @pnp_id
                 ,[is_tdrs_device] = @is_tdrs_device
                 ,[time_zone] = @time_zone
                 ,[display_language] = @display_language
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Writes only description on the base row. It therefore also succeeds for a deleted
        /// device, whose base row remains.
        /// </summary>
        internal override string UpdateDeviceDescription => @"UPDATE [DeviceBaseInfo]
              SET [description] = @description
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Returns one wide row for a live device. Device and DeviceBaseInfo rows must both exist,
        /// while the four LEFT JOINs give NULL columns where a side table has no row. SELECT *
        /// across six tables repeats device_id for each table, so a reader that maps by name sees
        /// duplicate names. A deleted or unknown device returns nothing.
        /// </summary>
        internal override string SelectDeviceBaseInfo => @"SELECT *
              FROM [Device] AS [d]
              INNER JOIN [DeviceBaseInfo] AS [dbi]
                  ON [d].[device_id] = [dbi].[device_id]            
              LEFT JOIN [DeviceCapability] AS [dc]
                  ON [d].[device_id] = [dc].[device_id]
              LEFT JOIN [DeviceConnectionParams] AS [dcp]
                  ON [d].[device_id] = [dcp].[device_id]
              LEFT JOIN [DeviceMemory] AS [dm]
                  ON [d].[device_id] = [dm].[device_id]
              LEFT JOIN [DeviceFirmware] AS [df]
                  ON [d].[device_id] = [df].[device_id]
              WHERE [d].[device_id] = @device_id";

        /// <summary>
        /// Combines Device.toner_pattern with the colour_mono capability. The LEFT JOIN keeps the
        /// row when no DeviceCapability row exists and gives NULL color_mono. A deleted device
        /// returns no row. UpdateTonerInstallPatternInformation writes toner_pattern.
        /// </summary>
        internal override string SelectTonerStatus => @"SELECT d.""toner_pattern"", dc.""color_mono"" 
            FROM ""Device"" AS d
            LEFT JOIN ""DeviceCapability"" AS dc ON dc.""device_id"" = d.""device_id""
            WHERE d.""device_id"" = @device_id";

        /// <summary>
        /// Inner join: devices with no toner history return no row. The latest reading is chosen by
        /// added_time.
        /// </summary>
        internal override string SelectCurrentDeviceConsumables => @"SELECT TOP (1) [t].[toner_level_black]
                  ,[t].[toner_level_cyan]
                  ,[t].[toner_level_magenta]
                  ,[t].[toner_level_yellow]
                  ,[t].[toner_level_waste]
                  ,[d].[toner_container_name_black]
                  ,[d].[toner_container_name_cyan]
                  ,[d].[toner_container_name_magenta]
                  ,[d].[toner_container_name_yellow]
                  ,[d].[toner_container_name_waste]
                  ,[t].[added_time]
              FROM [Device] AS [d]
              INNER JOIN [DeviceToners] AS [t]
                  ON [d].[device_id] = [t].[device_id]
              WHERE [d].[device_id] = @device_id
              ORDER BY [t].[added_time] DESC";

        /// <summary>
        /// Returns one row per tag with no ORDER BY, so tag order is not guaranteed between calls.
        /// </summary>
        internal override string SelectDeviceTags => @"SELECT [tag]
              FROM [DeviceTag]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Clears every tag of the device. With InsertDeviceTagsTemplate run once for each new tag,
        /// this forms a replace-all, and the delete must come first. Otherwise tags from the
        /// previous save remain next to the new ones.
        /// </summary>
        internal override string DeleteDeviceTags => @"DELETE
              FROM [DeviceTag]
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Uses positional VALUES with no column list. It relies on DeviceTag having exactly
        /// (device_id, tag) in that order.
        /// </summary>
        internal override string InsertDeviceTagsTemplate => @"INSERT INTO [DeviceTag]
              VALUES (@device_id, @tag)";

        /// <summary>
        /// Reads only category and name. The type and max_capacity values written by
        /// InserOptionUnitTemplate are not returned.
        /// </summary>
        internal override string SelectDeviceOptionUnits => @"SELECT [unit_category]
                  ,[unit_name]
              FROM [DeviceOptionUnit]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Delete half of a replace-all with InserOptionUnitTemplate. Running the inserts without
        /// this step adds to the old rows instead of replacing them.
        /// </summary>
        internal override string DeleteOptionUnits => @"DELETE
              FROM [DeviceOptionUnit]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Inserts one option unit per execution. Nothing in this text checks for an existing unit,
        /// so running it twice for the same unit stores two rows.
        /// </summary>
        internal override string InserOptionUnitTemplate => @"INSERT INTO [DeviceOptionUnit]
                  ([device_id]
                  ,[unit_category]
                  ,[unit_name]
                  ,[type]
                  ,[max_capacity])
              VALUES
                  (@device_id
                  ,@unit_category
                  ,@unit_name
                  ,@type
                  ,@max_capacity)";

        /// <summary>
        /// Returns the stored panel messages with no ORDER BY, so message order is not guaranteed.
        /// </summary>
        internal override string SelectPanelMessages => @"SELECT [panel_message]
              FROM [DevicePanelMessage]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Must run before the InsertPanelMessage calls for the new set. Otherwise old messages
        /// stay next to the new ones.
        /// </summary>
        internal override string DeletePanelMessages => @"DELETE
              FROM [DevicePanelMessage]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Inserts one message per execution. Nothing here rejects a second copy of the same
        /// message for the device.
        /// </summary>
        internal override string InsertPanelMessage => @"INSERT INTO [DevicePanelMessage]
                  ([device_id]
                  ,[panel_message])
              VALUES
                  (@device_id
                  ,@panel_message)";

        /// <summary>
        /// The column list matches InsertHyPASApplications, so a row read here can be written back
        /// unchanged. This query covers one device, and the next two widen it to a list of devices
        /// and to all devices.
        /// </summary>
        internal override string SelectHyPASApplications => @"SELECT [device_id]
                  ,[application_id]
                  ,[name]
                  ,[status]
                  ,[category]
                  ,[license]
                  ,[license_date]
                  ,[type]
                  ,[version]
                  ,[remaining_trial_counts]
                  ,[expiration_date_of_trial]
                  ,[application_state]
              FROM [HyPAS]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// device_id is included so the caller can group rows by device. Ids with no applications
        /// contribute no rows rather than empty ones.
        /// </summary>
        internal override string SelectHyPASApplicationsForMultipleDevices => @"SELECT [device_id]
                  ,[application_id]
                  ,[name]
                  ,[status]
                  ,[category]
                  ,[license]
                  ,[license_date]
                  ,[type]
                  ,[version]
                  ,[remaining_trial_counts]
                  ,[expiration_date_of_trial]
                  ,[application_state]
              FROM [HyPAS]
              WHERE [device_id] IN (@deviceIds)";

        /// <summary>
        /// Has no WHERE clause and reads every application row of every device. The result grows
        /// with the total number of devices and applications.
        /// </summary>
        internal override string SelectAllHyPASApplications => @"SELECT [device_id]
                  ,[application_id]
                  ,[name]
                  ,[status]
                  ,[category]
                  ,[license]
                  ,[license_date]
                  ,[type]
                  ,[version]
                  ,[remaining_trial_counts]
                  ,[expiration_date_of_trial]
                  ,[application_state]
              FROM [HyPAS]";

        /// <summary>
        /// Removes every application row of the device before InsertHyPASApplications writes the
        /// new set. HyPASActivationCache is a separate table and is not touched, so cached
        /// activation keys survive this delete.
        /// </summary>
        internal override string DeleteHyPASApplications => @"DELETE
              FROM [HyPAS]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Inserts one application per execution. Nothing here checks for an existing device and
        /// application pair, so skipping DeleteHyPASApplications first can leave duplicate rows.
        /// </summary>
        internal override string InsertHyPASApplications => @"INSERT INTO [HyPAS]
                  ([device_id]
                  ,[application_id]
                  ,[name]
                  ,[status]
                  ,[category]
                  ,[license]
                  ,[license_date]
                  ,[type]
                  ,[version]
                  ,[remaining_trial_counts]
                  ,[expiration_date_of_trial]
                  ,[application_state])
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

        internal override string InsertOrUpdateHyPASActivationCache => @"UPDATE [HyPASActivationCache]
              SET [activation_key] = @activation_key
              WHERE [device_id] = @device_id AND [application_id] = @application_id;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO [HyPASActivationCache]
                      ([device_id]
                      ,[application_id]
                      ,[activation_key]
                      ,[is_official_license_type])
                  VALUES
                      (@device_id
                      ,@application_id
                      ,@activation_key
                      ,@is_official_license_type);";

        /// <summary>
        /// Reads the whole activation cache for all devices. Rows are identified by device_id and
        /// application_id, the same pair the upsert matches on.
        /// </summary>
        internal override string SelectHyPASActivationCache => @"SELECT *
              FROM [HyPASActivationCache]";

        /// <summary>
        /// Returns one row per input tray with no ordering. The columns match those written by
        /// InserMediaInputTemplate.
        /// </summary>
        internal override string SelectDeviceMediaInputs => @"SELECT [media_name]
                  ,[media_size]
                  ,[media_type]
                  ,[media_capacity]
                  ,[media_level]
              FROM [DeviceMediaInput]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Delete half of the replace-all with InserMediaInputTemplate. It must run first so that
        /// the trays stored afterwards match the latest set written.
        /// </summary>
        internal override string DeleteMediaInputs => @"DELETE
              FROM [DeviceMediaInput]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Inserts one media input per execution, after DeleteMediaInputs has cleared the previous
        /// set. No uniqueness check is made here.
        /// </summary>
        internal override string InserMediaInputTemplate => @"INSERT INTO [DeviceMediaInput]
                  ([device_id]
                  ,[media_name]
                  ,[media_size]
                  ,[media_type]
                  ,[media_capacity]
                  ,[media_level])
              VALUES
                  (@device_id
                  ,@media_name
                  ,@media_size
                  ,@media_Type
                  ,@media_capacity
                  ,@media_level)";

        internal override string InsertOrUpdateDeviceMemory => @"UPDATE [DeviceMemory]
              SET [total_memory] = @totalMemory
                 ,[total_memory_used_size] = @total_memory_used_size
                 ,[total_memory_write_protect] = @total_memory_write_protect
                 ,[hdd_ssd_free_space] = @hddSsdFreeSpace
                 ,[hdd_ssd_capacity] = @hdd_ssd_capacity
                 ,[memory_card_free_space] = @memoryCardFreeSpace
                 ,[memory_card_capacity] = @memory_card_capacity
                 ,[memory_card_used_size] = @memory_card_used_size
                 ,[memory_card_write_protect] = @memory_card_write_protect
                 ,[option_rom_capacity] = @optionRomCapacity
                 ,[ram_disk] = @ramDisk
                 ,[ram_disk_capacity] = @ramDiskCapacity
                 ,[ram_disk_used_size] = @ram_disk_used_size
                 ,[ram_disk_write_protect] = @ram_disk_write_protect
                 ,[sd_card_free_space] = @sd_card_free_space
                 ,[sd_card_capacity] = @sd_card_capacity
                 ,[sd_card_used_size] = @sd_card_used_size
                 ,[sd_card_write_protect] = @sd_card_write_protect
                 ,[hdd_capacity] = @hdd_capacity
                 ,[hdd_used_size] = @hdd_used_size
                 ,[hdd_write_protect] = @hdd_write_protect
                 ,[ssd_capacity] = @ssd_capacity
                 ,[ssd_used_size] = @ssd_used_size
                 ,[ssd_write_protect] = @ssd_write_protect
                 ,[usb_capacity] = @usb_capacity
                 ,[usb_used_size] = @usb_used_size
                 ,[usb_write_protect] = @usb_write_protect
              WHERE [device_id] = @deviceId;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO [DeviceMemory]
                      ([device_id]
                      ,[total_memory]
                      ,[total_memory_used_size]
                      ,[total_memory_write_protect]
                      ,[hdd_ssd_free_space]
                      ,[hdd_ssd_capacity]
                      ,[memory_card_free_space]
                      ,[memory_card_capacity]
                      ,[memory_card_used_size]
                      ,[memory_card_write_protect]
                      ,[option_rom_capacity]
                      ,[ram_disk]
                      ,[ram_disk_capacity]
                      ,[ram_disk_used_size]
                      ,[ram_disk_write_protect]
                      ,[sd_card_free_space]
                      ,[sd_card_capacity]
                      ,[sd_card_used_size]
                      ,[sd_card_write_protect]
                      ,[hdd_capacity]
                      ,[hdd_used_size]
                      ,[hdd_write_protect]
                      ,[ssd_capacity]
                      ,[ssd_used_size]
                      ,[ssd_write_protect]
                      ,[usb_capacity]
                      ,[usb_used_size]
                      ,[usb_write_protect])
                  VALUES
                      (@deviceId
                      ,@totalMemory
                      ,@total_memory_used_size
                      ,@total_memory_write_protect
                      ,@hddSsdFreeSpace
                      ,@hdd_ssd_capacity
                      ,@memoryCardFreeSpace
                      ,@memory_card_capacity
                      ,@memory_card_used_size
                      ,@memory_card_write_protect
                      ,@optionRomCapacity
                      ,@ramDisk
                      ,@ramDiskCapacity
                      ,@ram_disk_used_size
                      ,@ram_disk_write_protect
                      ,@sd_card_free_space
                      ,@sd_card_capacity
                      ,@sd_card_used_size
                      ,@sd_card_write_protect
                      ,@hdd_capacity
                      ,@hdd_used_size
                      ,@hdd_write_protect
                      ,@ssd_capacity
                      ,@ssd_used_size
                      ,@ssd_write_protect
                      ,@usb_capacity
                      ,@usb_used_size
                      ,@usb_write_protect);";

        /// <summary>
        /// Updates only the four wireless fields and host_name on the base row. It is the only
        /// statement in this class that writes host_name after the insert, since the device-wide
        /// updates leave that column alone. SelectWirelessProperties reads back the four wireless
        /// columns.
        /// </summary>
        internal override string UpdateDeviceBaseInfo => @"UPDATE [DeviceBaseInfo]
              SET  [wifi_supported] = @wifi_supported
                  ,[connection_status] = @connection_status
                  ,[network_name] = @network_name
                  ,[signal_strength] = @signal_strength
                  ,[host_name] = @host_name
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Reads from DeviceBaseInfo, so a deleted device still returns a row.
        /// SetNotConnectedForWifi changes only connection_status, so network_name, signal_strength
        /// and wifi_supported keep the values last written by UpdateDeviceBaseInfo.
        /// </summary>
        internal override string SelectWirelessProperties => @"SELECT [wifi_supported], [connection_status], [network_name], [signal_strength]  FROM [DeviceBaseInfo]
      WHERE [device_id] = @device_id;";

        /// <summary>
        /// Unlike the other upserts, there is no semicolon before IF. That is valid T-SQL, and the
        /// rowcount still reflects the UPDATE.
        /// </summary>
        internal override string InsertOrUpdateDeviceFirmware => @"UPDATE [DeviceFirmware]
              SET [system_firmware] = @system_firmware
                  ,[scanner_firmware] = @scanner_firmware
                  ,[fax_firmware_port1] = @fax_firmware_port1
                  ,[fax_firmware_port2] = @fax_firmware_port2
                  ,[panel_firmware] = @panel_firmware
                  ,[nic_firmware] = @nic_firmware
                  ,[hypas_emd_firmware] = @hypas_emd_firmware
                  ,[browser_firmware] = @browser_firmware
                  ,[engine_firmware] = @engine_firmware
                  ,[enhancement_package] = @enhancement_package
                  ,[color1_firmware] = @color1_firmware
                  ,[color2_firmware] = @color2_firmware
                  ,[fax_system_firmware] = @fax_system_firmware
                  ,[motor_firmware] = @motor_firmware
                  ,[highvolt_firmware] = @highvolt_firmware
                  ,[mailbox3000_firmware] = @mailbox3000_firmware
                  ,[finisher1000_firmware] = @finisher1000_firmware
                  ,[finisher3000_mainframe_firmware] = @finisher3000_mainframe_firmware
                  ,[feeder3000_firmware] = @feeder3000_firmware
                  ,[sleep_firmware] = @sleep_firmware
                  ,[panel_optional_language_fw] = @panel_optional_language_fw
                  ,[optional_languages_firmware] = @optional_languages_firmware
                  ,[panel_dictionary_firmware] = @panel_dictionary_firmware
                  ,[feeder500_firmware] = @feeder500_firmware
                  ,[finisher3000_middle_firmware] = @finisher3000_middle_firmware
                  ,[color_table1_for_copy_firmware] = @color_table1_for_copy_firmware
                  ,[color_table2_for_copy_firmware] = @color_table2_for_copy_firmware
                  ,[solution_firmware] = @solution_firmware
                  ,[document_processor_firmware] = @document_processor_firmware
                  ,[feeder500_ex_firmware] = @feeder500_ex_firmware
                  ,[subpanel_firmware] = @subpanel_firmware
                  ,[ocr_firmware] = @ocr_firmware
                  ,[ecm_firmware] = @ecm_firmware
                  ,[finisher300_inner_firmware] = @finisher300_inner_firmware
                  ,[feeder_common_firmware] = @feeder_common_firmware
                  ,[finisher10003000_main_firmware] = @finisher10003000_main_firmware
                  ,[optional_cassette2_firmware] = @optional_cassette2_firmware
                  ,[optional_cassette3_firmware] = @optional_cassette3_firmware
                  ,[optional_cassette4_firmware] = @optional_cassette4_firmware
                  ,[product_line_platform] = @product_line_platform
                  ,[extension_service_platform] = @extension_service_platform
                  ,[common_basic_app] = @common_basic_app
                  ,[system_setting_app] = @system_setting_app
                  ,[maintenance_app] = @maintenance_app
                  ,[copy_app] = @copy_app
                  ,[print_app] = @print_app
                  ,[send_app] = @send_app
                  ,[box_app] = @box_app
                  ,[fax_app] = @fax_app
                  ,[web_page_app] = @web_page_app
                  ,[auth_app] = @auth_app
                  ,[panel_control_system_app] = @panel_control_system_app
                  ,[service_cooperation_app] = @service_cooperation_app
                  ,[package_version_info] = @package_version_info
                  ,[firmware_fromtable] = @firmware_fromtable
                  ,[firmware_details_fromtable] = @firmware_details_fromtable
              WHERE [device_id] = @device_id
              
              IF @@ROWCOUNT = 0
                  INSERT INTO [DeviceFirmware]
                      ([device_id]
                      ,[system_firmware]
                      ,[scanner_firmware]
                      ,[fax_firmware_port1]
                      ,[fax_firmware_port2]
                      ,[panel_firmware]
                      ,[nic_firmware]
                      ,[hypas_emd_firmware]
                      ,[browser_firmware]
                      ,[engine_firmware]
                      ,[enhancement_package]
                      ,[color1_firmware]
                      ,[color2_firmware]
                      ,[fax_system_firmware]
                      ,[motor_firmware]
                      ,[highvolt_firmware]
                      ,[mailbox3000_firmware]
                      ,[finisher1000_firmware]
                      ,[finisher3000_mainframe_firmware]
                      ,[feeder3000_firmware]
                      ,[sleep_firmware]
                      ,[panel_optional_language_fw]
                      ,[optional_languages_firmware]
                      ,[panel_dictionary_firmware]
                      ,[feeder500_firmware]
                      ,[finisher3000_middle_firmware]
                      ,[color_table1_for_copy_firmware]
                      ,[color_table2_for_copy_firmware]
                      ,[solution_firmware]
                      ,[document_processor_firmware]
                      ,[feeder500_ex_firmware]
                      ,[subpanel_firmware]
                      ,[ocr_firmware]
                      ,[ecm_firmware]
                      ,[finisher300_inner_firmware]
                      ,[feeder_common_firmware]
                      ,[finisher10003000_main_firmware]
                      ,[optional_cassette2_firmware]
                      ,[optional_cassette3_firmware]
                      ,[optional_cassette4_firmware]
                      ,[product_line_platform]
                      ,[extension_service_platform]
                      ,[common_basic_app]
                      ,[system_setting_app]
                      ,[maintenance_app]
                      ,[copy_app]
                      ,[print_app]
                      ,[send_app]
                      ,[box_app]
                      ,[fax_app]
                      ,[web_page_app]
                      ,[auth_app]
                      ,[panel_control_system_app]
                      ,[service_cooperation_app]
                      ,[package_version_info]
                      ,[firmware_fromtable]
                      ,[firmware_details_fromtable])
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
                      ,@firmware_details_fromtable)";

        /// <summary>
        /// Returns every column of the firmware rows for the device. No row means
        /// InsertOrUpdateDeviceFirmware has never run for this device.
        /// </summary>
        internal override string SelectDeviceFirmwares => @"SELECT *
              FROM [DeviceFirmware]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// support_finisher, support_fiery and sleep_level are read here, but no statement in this
        /// class writes them, so they hold whatever the row had when it was created.
        /// is_location_writable and is_asset_number_writable are written only by InsertDeviceQuery
        /// and UpdateDeviceQuery, not by the capability upserts.
        /// </summary>
        internal override string SelectDeviceCapabilities => @"SELECT [device_id]
                        ,[color_mono]
                        ,[support_duplexer]
                        ,[support_hdd_ssd]
                        ,[support_scanner]
                        ,[support_fax]
                        ,[support_staple]
                        ,[support_punch]
                        ,[support_address_book]
                        ,[support_document_box]
                        ,[support_user_list]
                        ,[support_job_log]
                        ,[support_finisher]
                        ,[support_fiery]
                        ,[sleep_level]
                        ,[is_scan_extension_activated]
                        ,[is_pdf_searchable]
                        ,[is_optional_hdd_installed]
                        ,[is_ssl_supported]
                        ,[is_ssl_enabled]
                        ,[is_location_writable]
                        ,[is_asset_number_writable]
            FROM [DeviceCapability]
            WHERE [device_id] = @device_id";

        /// <summary>
        /// Full capability upsert. The UPDATE leaves is_location_writable and
        /// is_asset_number_writable untouched, and a row created by the INSERT branch gets no
        /// values for them from this statement. The INSERT runs when no row matched, for example
        /// for a device added through InsertDeviceGatewayQuery, which writes no capability row.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilities => @"UPDATE [DeviceCapability]
              SET [color_mono] = @color_mono
                  ,[support_duplexer] = @support_duplexer
                  ,[support_hdd_ssd] = @support_hdd_ssd
                  ,[support_scanner] = @support_scanner
                  ,[support_fax] = @support_fax
                  ,[support_staple] = @support_staple
                  ,[support_punch] = @support_punch
                  ,[support_address_book] = @support_address_book
                  ,[support_document_box] = @support_document_box
                  ,[support_user_list] = @support_user_list
                  ,[support_job_log] = @support_job_log
                  ,[is_scan_extension_activated] = @is_scan_extension_activated
                  ,[is_pdf_searchable] = @is_pdf_searchable
                  ,[is_optional_hdd_installed] = @is_optional_hdd_installed
                  ,[is_ssl_supported] = @is_ssl_supported
                  ,[is_ssl_enabled] = @is_ssl_enabled
              WHERE [device_id] = @device_id;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO [DeviceCapability]
                      ([device_id]
                      ,[color_mono]
                      ,[support_duplexer]
                      ,[support_hdd_ssd]
                      ,[support_scanner]
                      ,[support_fax]
                      ,[support_staple]
                      ,[support_punch]
                      ,[support_address_book]
                      ,[support_document_box]
                      ,[support_user_list]
                      ,[support_job_log]
                      ,[is_scan_extension_activated]
                      ,[is_pdf_searchable]
                      ,[is_optional_hdd_installed]
                      ,[is_ssl_supported]
                      ,[is_ssl_enabled])
                  VALUES
                      (@device_id
                      ,@color_mono
                      ,@support_duplexer
                      ,@support_hdd_ssd
                      ,@support_scanner
                      ,@support_fax
                      ,@support_staple
                      ,@support_punch
                      ,@support_address_book
                      ,@support_document_box
                      ,@support_user_list
                      ,@support_job_log
                      ,@is_scan_extension_activated
                      ,@is_pdf_searchable
                      ,@is_optional_hdd_installed
                      ,@is_ssl_supported
                      ,@is_ssl_enabled);";

        /// <summary>
        /// The update path leaves colour, scanner, address-book, document box, user list, job log
        /// and ssl_supported alone. A newly created row still needs all of those parameters bound,
        /// since the INSERT branch uses them.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilitiesGateway => @"UPDATE [DeviceCapability]
              SET [support_duplexer] = @support_duplexer
                  ,[support_hdd_ssd] = @support_hdd_ssd
                  ,[support_fax] = @support_fax
                  ,[support_staple] = @support_staple
                  ,[support_punch] = @support_punch
                  ,[is_scan_extension_activated] = @is_scan_extension_activated
                  ,[is_pdf_searchable] = @is_pdf_searchable
                  ,[is_optional_hdd_installed] = @is_optional_hdd_installed
                  ,[is_ssl_enabled] = @is_ssl_enabled
              WHERE [device_id] = @device_id;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO [DeviceCapability]
                      ([device_id]
                      ,[color_mono]
                      ,[support_duplexer]
                      ,[support_hdd_ssd]
                      ,[support_scanner]
                      ,[support_fax]
                      ,[support_staple]
                      ,[support_punch]
                      ,[support_address_book]
                      ,[support_document_box]
                      ,[support_user_list]
                      ,[support_job_log]
                      ,[is_scan_extension_activated]
                      ,[is_pdf_searchable]
                      ,[is_optional_hdd_installed]
                      ,[is_ssl_supported]
                      ,[is_ssl_enabled])
                  VALUES
                      (@device_id
                      ,@color_mono
                      ,@support_duplexer
                      ,@support_hdd_ssd
                      ,@support_scanner
                      ,@support_fax
                      ,@support_staple
                      ,@support_punch
                      ,@support_address_book
                      ,@support_document_box
                      ,@support_user_list
                      ,@support_job_log
                      ,@is_scan_extension_activated
                      ,@is_pdf_searchable
                      ,@is_optional_hdd_installed
                      ,@is_ssl_supported
                      ,@is_ssl_enabled);";

        /// <summary>
        /// Returns the view id only when the view belongs to a folder flagged as custom. A built-in
        /// or unknown view gives no row. The unqualified view_id must belong to only one of the two
        /// joined tables, or the name is ambiguous.
        /// </summary>
        internal override string IsViewCustom => @"SELECT [DeviceListView].[view_id]
              FROM [DeviceListFolder]
              INNER JOIN [DeviceListView]
                  ON [DeviceListFolder].[folder_id] = [DeviceListView].[folder_id]
              WHERE [DeviceListFolder].[is_custom_folder] = 1 AND [view_id] = @viewId";

        /// <summary>
        /// This is the shared FROM clause for the paged device list. Any alias or column referenced
        /// by sort, filter or column parts must exist here. Devices without a DeviceBaseInfo row
        /// are excluded by the inner join.
        /// </summary>
        internal override string FromTablesQueryPart => @"FROM [Device] AS [d]
              INNER JOIN [DeviceBaseInfo] as [dbi]
                  ON [d].[device_id] = [dbi].[device_id]
              LEFT JOIN [DeviceCapability] AS [dc]
                  ON [d].[device_id] = [dc].[device_id]
              LEFT JOIN [DeviceConnectionParams] AS [dcp]
                  ON [d].[device_id] = [dcp].[device_id]
              LEFT JOIN [DeviceMemory] AS [dm]
                  ON [d].[device_id] = [dm].[device_id]
              LEFT JOIN [DeviceFirmware] AS [df]
                  ON [d].[device_id] = [df].[device_id]
              LEFT JOIN (
                  SELECT *
                      ,row_number() OVER (PARTITION BY [device_id] ORDER BY [id] DESC) AS [nmb]
                  FROM [DeviceCounter]
                  ) AS [dcnt]
                  ON [d].[device_id] = [dcnt].[device_id] AND [nmb] = 1
              LEFT JOIN (
                  SELECT *
                      ,((ISNULL([toner_level_black], 0) + ISNULL([toner_level_cyan], 0) + ISNULL([toner_level_yellow], 0) + ISNULL([toner_level_magenta], 0)) / 4) AS [average_toner_level]
                      ,row_number() OVER (PARTITION BY [device_id] ORDER BY [id] DESC) AS [nmb1]
                  FROM [DeviceToners]
                  ) AS [dt]
                  ON [d].[device_id] = [dt].[device_id] AND [nmb1] = 1
              LEFT JOIN [DeviceTag] AS [dtag]
                  ON [d].[device_id] = [dtag].[device_id]
              LEFT JOIN (
                  SELECT [device_id]
                      ,(SELECT MIN([ton_pred])
                          FROM (
                              VALUES ([toner_exch_perd_black])
                                  ,([toner_exch_perd_cyan])
                                  ,([toner_exch_perd_yellow])
                                  ,([toner_exch_perd_magenta])
                              ) AS [toner_pred]([ton_pred])
                          ) AS [toner_prediction]
                  FROM [Device]
                  ) AS [tpr]
                  ON [d].[device_id] = [tpr].[device_id]

                LEFT JOIN
	                (SELECT device_id, COALESCE((
		                SELECT COUNT(*) 
		                FROM DeviceCertificates dc
			                INNER JOIN SCEPCertificatesDevice scd
				                ON dc.thumbprint = scd.cert_id AND dc.device_id = scd.device_id
		                WHERE dc.device_id = devc.device_id
	                ) ,0) AS enrolled_certificates_count
	                FROM [Device] devc) devc1
		                ON devc1.device_id = d.device_id

                LEFT JOIN
	                (SELECT device_id, COALESCE((
		                SELECT MIN(dc.expiration_date)
		                FROM DeviceCertificates dc
			                INNER JOIN SCEPCertificatesDevice scd
				                ON dc.thumbprint = scd.cert_id AND dc.device_id = scd.device_id
		                WHERE dc.device_id = devc.device_id
	                ), '1900-01-01') AS enrolled_certificates_min_date
	                FROM [Device] devc) devc2
		                ON devc2.device_id = d.device_id
";

        internal override string SelectDeviceAlerts => @"SELECT *
              FROM [DeviceAlerts]
              WHERE [device_id] = @device_id AND [is_completed] = 0
              
              UNION ALL
              SELECT * FROM 
                  (SELECT TOP (@maximum_completed_alerts) *
                  FROM [DeviceAlerts]
                  WHERE [device_id] = @device_id AND [is_completed] = 1
                  ORDER BY [receive_time] DESC) as alert";

        /// <summary>
        /// Closes every open alert of the device with one shared end time. Alerts that are already
        /// closed keep their earlier end_time because of the is_completed = 0 filter.
        /// </summary>
        internal override string SetAllCompletedDeviceAlerts => @"UPDATE [DeviceAlerts]
              SET [is_completed] = 1,
                  [end_time] = @end_time
              WHERE [device_id] = @device_id AND [is_completed] = 0";

        /// <summary>
        /// Closes only open alerts that match every field. Any NULL field never compares equal, so
        /// it matches nothing.
        /// </summary>
        internal override string SetSpecialCompletedDeviceAlerts => @"UPDATE [DeviceAlerts]
              SET [is_completed] = 1,
                  [end_time] = @end_time
              WHERE [device_id] = @device_id
                  AND [severity_level] = @severity_level
                  AND [training_level] = @training_level
                  AND [group] = @group
                  AND [group_index] = @group_index
                  AND [location] = @location
                  AND [code] = @code
                  AND [is_completed] = 0";

        /// <summary>
        /// The caller supplies is_completed and end_time, so a row can be stored already closed.
        /// InsertDeviceAlertsWithCounters holds the same statement text.
        /// </summary>
        internal override string InsertDeviceAlerts => @"INSERT INTO [DeviceAlerts]
                  ([device_id]
                  ,[is_completed]
                  ,[severity_level]
                  ,[training_level]
                  ,[group]
                  ,[group_index]
                  ,[location]
                  ,[code]
                  ,[code_decoded]
                  ,[decoded_parameter]
                  ,[description]
                  ,[receive_time]
                  ,[end_time]
                  ,[total_pages]
                  ,[sys_up_time])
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

        /// <summary>
        /// Returns open alerts only, with a reduced column list that leaves out code_decoded and
        /// decoded_parameter. SelectFullAllCurrentDeviceAlerts applies the same filter and returns
        /// every column.
        /// </summary>
        internal override string SelectAllCurrentDeviceAlerts => @"SELECT [severity_level]
                  ,[training_level]
                  ,[group]
                  ,[group_index]
                  ,[location]
                  ,[code]
                  ,[description]
                  ,[receive_time]
                  ,[end_time]
                  ,[total_pages]
                  ,[sys_up_time]
              FROM [DeviceAlerts]
              WHERE [device_id] = @device_id AND [is_completed] = 0";

        /// <summary>
        /// Same open-alert filter as SelectAllCurrentDeviceAlerts but with SELECT *. This includes
        /// code_decoded and decoded_parameter, which the reduced list drops.
        /// </summary>
        internal override string SelectFullAllCurrentDeviceAlerts => @"SELECT *
              FROM [DeviceAlerts]
              WHERE [device_id] = @device_id AND [is_completed] = 0";

        /// <summary>
        /// Returns the full toner history of the device with no ORDER BY, so rows come back in no
        /// guaranteed order. A caller that needs chronological order must sort by added_time or id.
        /// </summary>
        internal override string SelectHistoryTonersQuery => @"SELECT *
              FROM [DeviceToners]
              WHERE [device_id] = @device_id";

        internal override string SelectHistoryTonerBySpecificPeriod => @"SELECT *
              FROM [DeviceToners]
              WHERE [device_id] = @device_id AND DATEADD(d, DATEDIFF(d, 0, [added_time]), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0)";

        /// <summary>
        /// Picks the latest reading by id, not by added_time. UpdateToners can rewrite added_time
        /// on an existing row, so this query and SelectCurrentDeviceConsumables, which orders by
        /// added_time, can return different rows.
        /// </summary>
        internal override string SelectLastToners => @"SELECT TOP (1) *
              FROM [DeviceToners]
              WHERE [device_id] = @device_id
              ORDER BY [id] DESC";

        /// <summary>
        /// Reads the four exchange periods that UpdateDeviceTonersTable stores on Device. There is
        /// no waste value. FromTablesQueryPart uses the minimum of these four as toner_prediction
        /// in the device list.
        /// </summary>
        internal override string SelectPredictionToners => @"SELECT 
	              [toner_exch_perd_black],
	              [toner_exch_perd_cyan],
	              [toner_exch_perd_yellow],
	              [toner_exch_perd_magenta] 
              FROM [Device] 
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Compares calendar dates only. The latest row of that day by id wins.
        /// </summary>
        internal override string SelectTonersForDay => @"SELECT TOP (1) *
              FROM [DeviceToners]
              WHERE [device_id] = @device_id AND CAST([added_time] AS DATE) = CAST(@for_day AS DATE)
              ORDER BY [id] DESC";

        /// <summary>
        /// Stores a basic reading with levels only, and added_time comes from the caller.
        /// InsertGeneralCounters, by contrast, relies on the column default. InsertTonersGateway
        /// writes the same levels plus usage, capacity and index columns.
        /// </summary>
        internal override string InsertToners => @"INSERT INTO [DeviceToners]
                  ([device_id]
                  ,[added_time]
                  ,[toner_level_black]
                  ,[toner_level_cyan]
                  ,[toner_level_yellow]
                  ,[toner_level_magenta]
                  ,[toner_level_waste])
              VALUES
                  (@device_id
                  ,@added_time
                  ,@toner_level_black
                  ,@toner_level_cyan
                  ,@toner_level_yellow
                  ,@toner_level_magenta
                  ,@toner_level_waste)";

        internal override string UpdateToners => @"UPDATE [DeviceToners]
            SET 
                [toner_level_black] = @toner_level_black,
                [toner_level_cyan] = @toner_level_cyan,
                [toner_level_yellow] = @toner_level_yellow,
                [toner_level_magenta] = @toner_level_magenta,
                [toner_level_waste] = @toner_level_waste,
                [added_time] = @added_time
            WHERE [id] = @id";

        internal override string InsertTonersGateway => @"INSERT INTO ""DeviceToners""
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

        /// <summary>
        /// Overwrites a gateway reading by row id. value_updated is not in the SET list, so the
        /// value stored at insert stays. GetLastConsumablesValueChangedOfCurrentDevice therefore
        /// still sees the original value for this row after an update.
        /// </summary>
        internal override string UpdateTonersGateway => @"UPDATE ""DeviceToners""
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

        /// <summary>
        /// TOP (1) returns only the latest reading by added_time. The inner join
        /// to DeviceCapability drops devices without a capability row.
        /// </summary>
        internal override string SelectTonersGateway => @"SELECT TOP (1) ""t"".""toner_level_black""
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

        /// <summary>
        /// Returns the full counter history of one device with SELECT * and no ordering. The row
        /// count grows with every stored reading.
        /// </summary>
        internal override string SelectCounters => @"SELECT *
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Latest counter by added_time. SelectLastGeneralCounters picks by id instead; these can
        /// differ after UpdateCounterRefreshTime rewrites added_time.
        /// </summary>
        internal override string SelectLastCounters => @"SELECT TOP (1) *
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id
              ORDER BY [added_time] DESC";

        /// <summary>
        /// Uses the same day rule as SelectTonersForDay. Both sides are cast to DATE, so the time
        /// of day is ignored, and the highest id on that date wins. No row means the device has no
        /// reading on that date.
        /// </summary>
        internal override string SelectCountersForDay => @"SELECT TOP (1) *
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id AND CAST([added_time] AS DATE) = CAST(@for_day AS DATE)
              ORDER BY [id] DESC";

        /// <summary>
        /// Counts history rows for one device, including rows whose added_time
        /// UpdateCounterRefreshTime has moved. COUNT(*) returns 0, not NULL, when there are none.
        /// </summary>
        internal override string SelectCountersRowCount => @"SELECT COUNT(*)
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Returns the newest row by id with the column set InsertGeneralCounters writes, plus id
        /// and added_time. The id can then be passed to UpdateCounterRefreshTime or UpdateCounters
        /// to change that same row.
        /// </summary>
        internal override string SelectLastGeneralCounters => @"SELECT TOP (1) [id]
                  ,[added_time]
                  ,[total_black_white]
                  ,[total_copier]
                  ,[fax_black_and_white]
                  ,[total_printed]
                  ,[total_total]
                  ,[total_scanned]
                  ,[total_full_color]
                  ,[full_color_level1]
                  ,[full_color_level2]
                  ,[full_color_level3]
                  ,[total_single_color]
                  ,[copier_total_scaned]
                  ,[fax_total_scaned]
                  ,[other_total_scaned]
                  ,[copier_black_and_white]
                  ,[printer_black_and_white]
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id
              ORDER BY [id] DESC";

        /// <summary>
        /// Returns only total_total of the newest reading by added_time. A device without counters
        /// gives no row, which differs from a row with a NULL total.
        /// </summary>
        internal override string SelectLastTotalPageCount => @"SELECT TOP (1) [total_total]
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id
              ORDER BY [added_time] DESC";

        /// <summary>
        /// Moves only the timestamp to the server clock, leaving the counter values unchanged.
        /// </summary>
        internal override string UpdateCounterRefreshTime => @"UPDATE [DeviceCounter]
              SET [added_time] = CURRENT_TIMESTAMP
              WHERE [id] = @id";

        internal override string SelectHistoryCountersBySpecificPeriod => @"SELECT *
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id AND DATEADD(d, DATEDIFF(d, 0, [added_time]), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0)
              ORDER BY [added_time] ASC";

        internal override string SelectHistoryCounters6Month => @"SELECT [added_time]
                  ,[total_total]
                  ,[copier_full_color]
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id AND DATEADD(d, DATEDIFF(d, 0, [added_time]), 0) >= DATEADD(d, DATEDIFF(d, @days_shift, CURRENT_TIMESTAMP), 0)";

        /// <summary>
        /// Full counter snapshot with a caller-supplied added_time, and parameter names match
        /// column names one to one. value_updated is not written. Because NULLs sort last in a
        /// descending order on SQL Server, rows from this path rank after any row that has
        /// value_updated when GetLastCountersValueChangedOfCurrentDevice runs.
        /// </summary>
        internal override string InsertCounters => @"INSERT INTO [DeviceCounter]
                  ([device_id]
                  ,[added_time]
                  ,[copier_black_and_white]
                  ,[copier_full_color]
                  ,[copier_full_color_low]
                  ,[copier_full_color_middle]
                  ,[copier_full_color_high]
                  ,[copier_single_color]
                  ,[printer_black_and_white]
                  ,[printer_full_color]
                  ,[printer_full_color_low]
                  ,[printer_full_color_middle]
                  ,[printer_full_color_high]
                  ,[fax_black_and_white]
                  ,[total_total]
                  ,[a3_black_and_white]
                  ,[a3_full_color]
                  ,[a3_full_color_low]
                  ,[a3_full_color_middle]
                  ,[a3_full_color_high]
                  ,[a3_single_color]
                  ,[b4_black_and_white]
                  ,[b4_full_color]
                  ,[b4_full_color_low]
                  ,[b4_full_color_middle]
                  ,[b4_full_color_high]
                  ,[b4_single_color]
                  ,[a4_black_and_white]
                  ,[a4_full_color]
                  ,[a4_full_color_low]
                  ,[a4_full_color_middle]
                  ,[a4_full_color_high]
                  ,[a4_single_color]
                  ,[b5_black_and_white]
                  ,[b5_full_color]
                  ,[b5_full_color_low]
                  ,[b5_full_color_middle]
                  ,[b5_full_color_high]
                  ,[b5_single_color]
                  ,[a5_black_and_white]
                  ,[a5_full_color]
                  ,[a5_full_color_low]
                  ,[a5_full_color_middle]
                  ,[a5_full_color_high]
                  ,[a5_single_color]
                  ,[folio_black_and_white]
                  ,[folio_full_color]
                  ,[folio_full_color_low]
                  ,[folio_full_color_middle]
                  ,[folio_full_color_high]
                  ,[folio_single_color]
                  ,[ledger_black_and_white]
                  ,[ledger_full_color]
                  ,[ledger_full_color_low]
                  ,[ledger_full_color_middle]
                  ,[ledger_full_color_high]
                  ,[ledger_single_color]
                  ,[legal_black_and_white]
                  ,[legal_full_color]
                  ,[legal_full_color_low]
                  ,[legal_full_color_middle]
                  ,[legal_full_color_high]
                  ,[legal_single_color]
                  ,[letter_black_and_white]
                  ,[letter_full_color]
                  ,[letter_full_color_low]
                  ,[letter_full_color_middle]
                  ,[letter_full_color_high]
                  ,[letter_single_color]
                  ,[statement_black_and_white]
                  ,[statement_full_color]
                  ,[statement_full_color_low]
                  ,[statement_full_color_middle]
                  ,[statement_full_color_high]
                  ,[statement_single_color]
                  ,[banner1_black_and_white]
                  ,[banner1_full_color]
                  ,[banner1_full_color_low]
                  ,[banner1_full_color_middle]
                  ,[banner1_full_color_high]
                  ,[banner1_single_color]
                  ,[banner2_black_and_white]
                  ,[banner2_full_color]
                  ,[banner2_full_color_low]
                  ,[banner2_full_color_middle]
                  ,[banner2_full_color_high]
                  ,[banner2_single_color]
                  ,[other1_black_and_white]
                  ,[other1_full_color]
                  ,[other1_full_color_low]
                  ,[other1_full_color_middle]
                  ,[other1_full_color_high]
                  ,[other1_single_color]
                  ,[other2_black_and_white]
                  ,[other2_full_color]
                  ,[other2_full_color_low]
                  ,[other2_full_color_middle]
                  ,[other2_full_color_high]
                  ,[other2_single_color]
                  ,[simplex_total]
                  ,[duplex_total]
                  ,[duplex_one_side]
                  ,[duplex_two_side]
                  ,[oneinone_total]
                  ,[twoinone_total]
                  ,[fourinone_total]
                  ,[copier_total_scaned]
                  ,[fax_total_scaned]
                  ,[other_total_scaned]
                  ,[total_copier]
                  ,[total_black_white]
                  ,[total_full_color]
                  ,[full_color_level1]
                  ,[full_color_level2]
                  ,[full_color_level3]
                  ,[total_single_color]
                  ,[total_printed]
                  ,[total_scanned]
                  ,[a3_total]
                  ,[b4_total]
                  ,[a4_total]
                  ,[b5_total]
                  ,[a5_total]
                  ,[folio_total]
                  ,[ledger_total]
                  ,[legal_total]
                  ,[letter_total]
                  ,[statement_total]
                  ,[banner1_total]
                  ,[banner2_total]
                  ,[other1_total]
                  ,[other2_total])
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

        /// <summary>
        /// Adds value_updated and a set of extra totals (sum, two-colour, large format, scan,
        /// usage, double click and life counts) to the InsertCounters columns. Every listed column
        /// needs a bound parameter of the same name, and a NULL value stores NULL instead of
        /// falling back to a default.
        /// </summary>
        internal override string InsertCountersGateway => @"INSERT INTO ""DeviceCounter""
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

        /// <summary>
        /// Overwrites a counter row by id with the InsertCounters column set, including added_time.
        /// value_updated and the gateway-only columns are not changed.
        /// </summary>
        internal override string UpdateCounters => @"UPDATE [DeviceCounter]
              SET [copier_black_and_white] = @copier_black_and_white
                  ,[copier_full_color] = @copier_full_color
                  ,[copier_full_color_low] = @copier_full_color_low
                  ,[copier_full_color_middle] = @copier_full_color_middle
                  ,[copier_full_color_high] = @copier_full_color_high
                  ,[copier_single_color] = @copier_single_color
                  ,[printer_black_and_white] = @printer_black_and_white
                  ,[printer_full_color] = @printer_full_color
                  ,[printer_full_color_low] = @printer_full_color_low
                  ,[printer_full_color_middle] = @printer_full_color_middle
                  ,[printer_full_color_high] = @printer_full_color_high
                  ,[fax_black_and_white] = @fax_black_and_white
                  ,[total_total] = @total_total
                  ,[a3_black_and_white] = @a3_black_and_white
                  ,[a3_full_color] = @a3_full_color
                  ,[a3_full_color_low] = @a3_full_color_low
                  ,[a3_full_color_middle] = @a3_full_color_middle
                  ,[a3_full_color_high] = @a3_full_color_high
                  ,[a3_single_color] = @a3_single_color
                  ,[b4_black_and_white] = @b4_black_and_white
                  ,[b4_full_color] = @b4_full_color
                  ,[b4_full_color_low] = @b4_full_color_low
                  ,[b4_full_color_middle] = @b4_full_color_middle
                  ,[b4_full_color_high] = @b4_full_color_high
                  ,[b4_single_color] = @b4_single_color
                  ,[a4_black_and_white] = @a4_black_and_white
                  ,[a4_full_color] = @a4_full_color
                  ,[a4_full_color_low] = @a4_full_color_low
                  ,[a4_full_color_middle] = @a4_full_color_middle
                  ,[a4_full_color_high] = @a4_full_color_high
                  ,[a4_single_color] = @a4_single_color
                  ,[b5_black_and_white] = @b5_black_and_white
                  ,[b5_full_color] = @b5_full_color
                  ,[b5_full_color_low] = @b5_full_color_low
                  ,[b5_full_color_middle] = @b5_full_color_middle
                  ,[b5_full_color_high] = @b5_full_color_high
                  ,[b5_single_color] = @b5_single_color
                  ,[a5_black_and_white] = @a5_black_and_white
                  ,[a5_full_color] = @a5_full_color
                  ,[a5_full_color_low] = @a5_full_color_low
                  ,[a5_full_color_middle] = @a5_full_color_middle
                  ,[a5_full_color_high] = @a5_full_color_high
                  ,[a5_single_color] = @a5_single_color
                  ,[folio_black_and_white] = @folio_black_and_white
                  ,[folio_full_color] = @folio_full_color
                  ,[folio_full_color_low] = @folio_full_color_low
                  ,[folio_full_color_middle] = @folio_full_color_middle
                  ,[folio_full_color_high] = @folio_full_color_high
                  ,[folio_single_color] = @folio_single_color
                  ,[ledger_black_and_white] = @ledger_black_and_white
                  ,[ledger_full_color] = @ledger_full_color
                  ,[ledger_full_color_low] = @ledger_full_color_low
                  ,[ledger_full_color_middle] = @ledger_full_color_middle
                  ,[ledger_full_color_high] = @ledger_full_color_high
                  ,[ledger_single_color] = @ledger_single_color
                  ,[legal_black_and_white] = @legal_black_and_white
                  ,[legal_full_color] = @legal_full_color
                  ,[legal_full_color_low] = @legal_full_color_low
                  ,[legal_full_color_middle] = @legal_full_color_middle
                  ,[legal_full_color_high] = @legal_full_color_high
                  ,[legal_single_color] = @legal_single_color
                  ,[letter_black_and_white] = @letter_black_and_white
                  ,[letter_full_color] = @letter_full_color
                  ,[letter_full_color_low] = @letter_full_color_low
                  ,[letter_full_color_middle] = @letter_full_color_middle
                  ,[letter_full_color_high] = @letter_full_color_high
                  ,[letter_single_color] = @letter_single_color
                  ,[statement_black_and_white] = @statement_black_and_white
                  ,[statement_full_color] = @statement_full_color
                  ,[statement_full_color_low] = @statement_full_color_low
                  ,[statement_full_color_middle] = @statement_full_color_middle
                  ,[statement_full_color_high] = @statement_full_color_high
                  ,[statement_single_color] = @statement_single_color
                  ,[banner1_black_and_white] = @banner1_black_and_white
                  ,[banner1_full_color] = @banner1_full_color
                  ,[banner1_full_color_low] = @banner1_full_color_low
                  ,[banner1_full_color_middle] = @banner1_full_color_middle
                  ,[banner1_full_color_high] = @banner1_full_color_high
                  ,[banner1_single_color] = @banner1_single_color
                  ,[banner2_black_and_white] = @banner2_black_and_white
                  ,[banner2_full_color] = @banner2_full_color
                  ,[banner2_full_color_low] = @banner2_full_color_low
                  ,[banner2_full_color_middle] = @banner2_full_color_middle
                  ,[banner2_full_color_high] = @banner2_full_color_high
                  ,[banner2_single_color] = @banner2_single_color
                  ,[other1_black_and_white] = @other1_black_and_white
                  ,[other1_full_color] = @other1_full_color
                  ,[other1_full_color_low] = @other1_full_color_low
                  ,[other1_full_color_middle] = @other1_full_color_middle
                  ,[other1_full_color_high] = @other1_full_color_high
                  ,[other1_single_color] = @other1_single_color
                  ,[other2_black_and_white] = @other2_black_and_white
                  ,[other2_full_color] = @other2_full_color
                  ,[other2_full_color_low] = @other2_full_color_low
                  ,[other2_full_color_middle] = @other2_full_color_middle
                  ,[other2_full_color_high] = @other2_full_color_high
                  ,[other2_single_color] = @other2_single_color
                  ,[simplex_total] = @simplex_total
                  ,[duplex_total] = @duplex_total
                  ,[oneinone_total] = @oneinone_total
                  ,[twoinone_total] = @twoinone_total
                  ,[fourinone_total] = @fourinone_total
                  ,[copier_total_scaned] = @copier_total_scaned
                  ,[fax_total_scaned] = @fax_total_scaned
                  ,[other_total_scaned] = @other_total_scaned
                  ,[total_black_white] = @total_black_white
                  ,[total_copier] = @total_copier
                  ,[total_full_color] = @total_full_color
                  ,[full_color_level1] = @full_color_level1
                  ,[full_color_level2] = @full_color_level2
                  ,[full_color_level3] = @full_color_level3
                  ,[total_single_color] = @total_single_color
                  ,[total_printed] = @total_printed
                  ,[total_scanned] = @total_scanned
                  ,[duplex_one_side] = @duplex_one_side
                  ,[duplex_two_side] = @duplex_two_side
                  ,[a3_total] = @a3_total
                  ,[b4_total] = @b4_total
                  ,[a4_total] = @a4_total
                  ,[b5_total] = @b5_total
                  ,[a5_total] = @a5_total
                  ,[folio_total] = @folio_total
                  ,[ledger_total] = @ledger_total
                  ,[legal_total] = @legal_total
                  ,[letter_total] = @letter_total
                  ,[statement_total] = @statement_total
                  ,[banner1_total] = @banner1_total
                  ,[banner2_total] = @banner2_total
                  ,[other1_total] = @other1_total
                  ,[other2_total] = @other2_total
                  ,[added_time] = @added_time
              WHERE [id] = @id";

        /// <summary>
        /// Gateway counterpart by row id that also covers the extra gateway columns. value_updated
        /// stays as inserted, the same as in UpdateTonersGateway.
        /// </summary>
        internal override string UpdateCountersGateway => @"UPDATE ""DeviceCounter""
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

        /// <summary>
        /// added_time is not supplied here. Its value depends on the column default.
        /// </summary>
        internal override string InsertGeneralCounters => @"INSERT INTO [DeviceCounter]
                  ([device_id]
                  ,[total_black_white]
                  ,[total_copier]
                  ,[fax_black_and_white]
                  ,[total_printed]
                  ,[total_total]
                  ,[total_scanned]
                  ,[total_full_color]
                  ,[full_color_level1]
                  ,[full_color_level2]
                  ,[full_color_level3]
                  ,[total_single_color]
                  ,[copier_total_scaned]
                  ,[fax_total_scaned]
                  ,[other_total_scaned]
                  ,[copier_black_and_white]
                  ,[printer_black_and_white])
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

        /// <summary>
        /// Ordered by certificate_number, so the certificate slots come back in the same order on
        /// each call.
        /// </summary>
        internal override string SelectDeviceCertificates => @"SELECT *
              FROM [DeviceCertificates]
              WHERE [device_id] = @device_id
              ORDER BY [certificate_number]";

        /// <summary>
        /// Removes all stored certificates of the device before InsertDeviceCertificates writes the
        /// new set. FromTablesQueryPart counts enrolled certificates by joining this table to
        /// SCEPCertificatesDevice, so deleting rows here lowers that count until matching rows are
        /// inserted again.
        /// </summary>
        internal override string DeleteDeviceCertificates => @"DELETE
              FROM [DeviceCertificates]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Inserts one certificate per execution. thumbprint is the value FromTablesQueryPart
        /// matches against SCEPCertificatesDevice.cert_id, and expiration_date feeds the
        /// enrolled-certificate minimum date there. A certificate with no SCEP match is stored but
        /// not counted.
        /// </summary>
        internal override string InsertDeviceCertificates => @"INSERT INTO [DeviceCertificates]
                  ([device_id]
                  ,[certificate_number]
                  ,[thumbprint]
                  ,[status]
                  ,[assigned_protocols]
                  ,[subject]
                  ,[expiration_date]
                  ,[content])
              VALUES
                  (@device_id
                  ,@certificate_number
                  ,@thumbprint
                  ,@status
                  ,@assigned_protocols
                  ,@subject
                  ,@expiration_date
                  ,@content)";

        /// <summary>
        /// Returns one row per optional function of the device, with the columns that
        /// InsertOptionalFunctions writes.
        /// </summary>
        internal override string SelectOptionalFunctionsByDeviceId => @"SELECT [device_id]
                  ,[type]
                  ,[status]
                  ,[license_type]
                  ,[remaining_counts]
                  ,[expiration_date]
              FROM [OptionalFunctions]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// List form of the single-device query. device_id lets the caller split rows by device,
        /// and ids with no functions contribute no rows.
        /// </summary>
        internal override string SelectOptionalFunctionsForMultipleDevices => @"SELECT [device_id]
                  ,[type]
                  ,[status]
                  ,[license_type]
                  ,[remaining_counts]
                  ,[expiration_date]
              FROM [OptionalFunctions]
              WHERE [device_id] IN (@deviceIds)";

        /// <summary>
        /// Inserts one function per execution. Nothing here prevents duplicates, so
        /// DeleteOptionalFunctions must run first when the set is replaced.
        /// </summary>
        internal override string InsertOptionalFunctions => @"INSERT INTO [OptionalFunctions]
                  ([device_id]
                  ,[type]
                  ,[status]
                  ,[license_type]
                  ,[remaining_counts]
                  ,[expiration_date])
              VALUES
                  (@device_id
                  ,@type
                  ,@status
                  ,@license_type
                  ,@remaining_counts
                  ,@expiration_date)";

        /// <summary>
        /// Clears the optional functions of the device. Activation keys are kept in
        /// OptionalFunctinActivationInfo and are not removed here.
        /// </summary>
        internal override string DeleteOptionalFunctions => @"DELETE
              FROM [OptionalFunctions]
              WHERE [device_id] = @device_id";

        /// <summary>
        /// Reads all activation rows for every device. Rows are identified by device_id and type,
        /// the pair the upsert below matches on.
        /// </summary>
        internal override string SelectOptionalFunctionsActivationInfo => @"SELECT *
              FROM [OptionalFunctinActivationInfo]";

        internal override string InsertOrUpdateOptionFucntionActivationInfo => @"UPDATE [OptionalFunctinActivationInfo]
              SET [activation_key] = @activation_key
              WHERE [device_id] = @device_id AND [type] = @type;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO [OptionalFunctinActivationInfo]
                      ([device_id]
                      ,[type]
                      ,[activation_key])
                  VALUES
                      (@device_id
                      ,@type
                      ,@activation_key);";

        /// <summary>
        /// Returns the newest prediction row per colour for one device, where the highest id is
        /// treated as newest.
        /// </summary>
        internal override string SelectTonerPredictionDevices => @"SELECT *
              FROM [TonerPredictionInfo] tp
              WHERE tp.[id] IN 
                (SELECT MAX(tp1.[id]) FROM [TonerPredictionInfo] tp1
                    WHERE tp1.[device_id] = @device_id
                    GROUP BY tp1.[device_id], tp1.[toner_color])";

        internal override string AddTonerPredictions => @"INSERT INTO [TonerPredictionInfo]
                  ([device_id]
                  ,[toner_color]
                  ,[toner_level]
                  ,[date_of_empty]
                  ,[date_of_low]
                  ,[pages_to_empty]
                  ,[added_time])
              VALUES
                  (@device_id
                  ,@color
                  ,@level
                  ,@emptyDate
                  ,@lowDate
                  ,@pagesToEmpty
                  ,@addedTime);";

        internal override string UpdateTonerPredictionsTime => @"UPDATE [TonerPredictionInfo]
              SET [added_time] = @updateTime
              WHERE [id] in (@ids)";

        /// <summary>
        /// Returns only discovered_on values, without device_id, for live devices that match by
        /// address or host name. The caller cannot tell which device each time belongs to, and a
        /// device matching by both address and host name appears once.
        /// </summary>
        internal override string GetAvailableDiscoveredOnTimeByIpAddresses => @"SELECT [Device].[discovered_on]
              FROM [Device]
              INNER JOIN [DeviceBaseInfo] ON [Device].[device_id] = [DeviceBaseInfo].[device_id]
              WHERE ([DeviceBaseInfo].[ip_address] IN (@ipAddresses) OR [DeviceBaseInfo].[host_name] IN (@ipAddresses))";

        internal override string GetAvailableDiscoveredOnTimeByIds => @"SELECT [Device].[device_id]
              FROM [Device]              
              WHERE [Device].[device_id] IN (@deviceIds) AND [Device].[discovered_on] > @discoveredOn";

        /// <summary>
        /// Builds one page of the device list. Rows are numbered by the caller's ORDER BY clause,
        /// then filtered to the page window. pageNumber is 1-based. With pageNumber 3 and
        /// devicesPerPage 20, the page holds rows 41 to 60. A pageNumber of 0 or less yields a
        /// window below 1, so the page comes back empty.
        /// </summary>
        internal override string CreateQueryToGetDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage)
        {
            // queryColumns is read through .Length, so null throws NullReferenceException, and an
            // empty string adds no columns. The outer FROM and the appended subquery meet as FROM(
            // with no space between them, which T-SQL accepts. The derived table is aliased [d]
            // again, so the outer ORDER BY sees only columns this inner SELECT exposes.
            var result = new StringBuilder(@"SELECT * FROM");
            // The ORDER BY text is used twice: once inside ROW_NUMBER() OVER(...) and once after
            // the outer WHERE. It must therefore be a bare ORDER BY clause that names only columns
            // visible in both scopes. ROW_NUMBER requires an ORDER BY, so an empty sortQueryPart
            // produces invalid SQL here even though the trailing append tolerates null.
            result.AppendLine(
                @"(SELECT [d].[device_id], " +
                    (queryColumns.Length > 0 ? queryColumns + "," : "") +
                    @" ROW_NUMBER() OVER(" + sortQueryPart + ") AS [rownumber] " +
                    FromTablesQueryPart + " " +
                    constraintsPart + ") [d]");

            // The bounds are inclusive, so the start is offset by +1 to keep adjacent pages from
            // sharing a row. The arithmetic is done in int, so very large page numbers multiplied
            // by the page size can overflow.
            result.AppendLine(string.Format(@"WHERE [rownumber] BETWEEN {0} AND {1}", (pageNumber - 1) * devicesPerPage + 1, (pageNumber - 1) * devicesPerPage + devicesPerPage));
            // Applies the same ORDER BY to the outer result, because ROW_NUMBER only numbers rows
            // and does not order the final output. A null sortQueryPart becomes an empty line
            // here, but it has already been concatenated as empty text into OVER().
            result.AppendLine(sortQueryPart ?? "");
            return result.ToString();
        }

        /// <summary>
        /// Same paging scheme as the live-device page, but it reads only DeviceBaseInfo. Deleted
        /// devices keep their base row after their Device row is removed, so constraintsPart is
        /// expected to select those rows.
        /// </summary>
        internal override string CreateQueryToGetDeletedDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage)
        {
            // Only DeviceBaseInfo is aliased [d] here. queryColumns, sortQueryPart and
            // constraintsPart may therefore refer only to base-info columns, and aliases from
            // FromTablesQueryPart such as [dc] or [dbi] do not exist in this query.
            var result = new StringBuilder(@"SELECT * FROM");
            // constraintsPart is appended directly after the FROM alias, so it must start with
            // text that is valid there, such as a WHERE clause, or be empty. Without a constraint,
            // every base row is paged, including live devices.
            result.AppendLine(
                @"(SELECT [d].[device_id], " +
                    (queryColumns.Length > 0 ? queryColumns + "," : "") +
                    @" ROW_NUMBER() OVER(" + sortQueryPart + ") AS [rownumber] " +
                    @"FROM [DeviceBaseInfo] AS [d] " +
                    constraintsPart + ") [d]");
            // The window is inclusive, as above. For example, page 2 of 50 covers rows 51 to 100.
            result.AppendLine(string.Format(@"WHERE [rownumber] BETWEEN {0} AND {1}", (pageNumber - 1) * devicesPerPage + 1, (pageNumber - 1) * devicesPerPage + devicesPerPage));
            // Reapplies the outer ORDER BY, as in CreateQueryToGetDevicesForPage, so the page
            // keeps the same order as its row numbers.
            result.AppendLine(sortQueryPart ?? "");
            return result.ToString();
        }

        /// <summary>
        /// Returns one row when any device exists and no rows otherwise. Callers should test for a
        /// row, not a value.
        /// </summary>
        internal override string SelectDevicesExists => @"SELECT TOP 1 1 
                FROM [Device]";

        /// <summary>
        /// Returns the discovery time of every live device, one row each, without ids or ordering.
        /// </summary>
        internal override string SelectAllDevicesDiscoveredOnDates => @"SELECT [discovered_on]
              FROM [Device]";

        internal override string SelectDeviceOperationsByTypeAndStatus => @"SELECT ""operation_id"" FROM ""Operations""
                WHERE ""target"" = @deviceId
                    AND ""operation_type"" IN (@operationTypes) 
                    AND ""operation_status_id"" = @operationStatus";

        /// <summary>
        /// Marks only the base-info connection flag as 0. Other wireless fields keep their last
        /// values.
        /// </summary>
        internal override string SetNotConnectedForWifi => @"UPDATE [DeviceBaseInfo] SET [connection_status] = 0 WHERE [device_id] = @device_id;";

        /// <summary>
        /// Writes to UnmergedDeviceAlerts, a table separate from DeviceAlerts. It has no
        /// is_completed or end_time columns but records device_status with each alert.
        /// </summary>
        internal override string InsertUnmergedDeviceAlerts => @"INSERT INTO [UnmergedDeviceAlerts]
                  ([device_id]
                  ,[severity_level]
                  ,[training_level]
                  ,[group]
                  ,[group_index]
                  ,[location]
                  ,[code]
                  ,[code_decoded]
                  ,[decoded_parameter]
                  ,[description]
                  ,[receive_time]
                  ,[total_pages]
                  ,[sys_up_time]
                  ,[device_status])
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

        /// <summary>
        /// Delegates to Queries.SelectLocalAgentIdsMsSql and returns that text unchanged.
        /// </summary>
        internal override string SelectLocalAgentIds => Queries.SelectLocalAgentIdsMsSql;
        /// <summary>
        /// Uses Queries.SelectImportedDeviceIds directly, while SelectLocalAgentIds and
        /// IsJalrovikDevice take the Queries members named with an MsSql suffix.
        /// </summary>
        internal override string SelectImportedDeviceIds => Queries.SelectImportedDeviceIds;


        /// <summary>
        /// Delegates to Queries.IsJalrovikDeviceMsSql and returns that text unchanged.
        /// </summary>
        internal override string IsJalrovikDevice => Queries.IsJalrovikDeviceMsSql;
        /// <summary>
        /// Not provided for SQL Server. Reading this property throws.
        /// </summary>
        internal override string SelectDeviceLifeCounters => throw new NotImplementedException();

        /// <summary>
        /// Reading this property throws NotImplementedException, like SelectDeviceLifeCounters and
        /// SelectAllDevicesConnectionParams, so no caller on this provider may read it.
        /// </summary>
        internal override string SelectAllCurrentDeviceAlertsWithCounters => throw new NotImplementedException();

        /// <summary>
        /// Same text as InsertDeviceAlerts, and no counter columns are written on SQL Server.
        /// Counter values a caller binds have no column to land in here.
        /// </summary>
        internal override string InsertDeviceAlertsWithCounters => @"INSERT INTO [DeviceAlerts]
                  ([device_id]
                  ,[is_completed]
                  ,[severity_level]
                  ,[training_level]
                  ,[group]
                  ,[group_index]
                  ,[location]
                  ,[code]
                  ,[code_decoded]
                  ,[decoded_parameter]
                  ,[description]
                  ,[receive_time]
                  ,[end_time]
                  ,[total_pages]
                  ,[sys_up_time])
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

        /// <summary>
        /// Upsert of one DeviceNetwork row per device, covering ethernet, IPv4, IPv6 and two groups
        /// of wireless settings (wireless_* and wifi_*). Every column is written on both paths, so
        /// the caller must bind all 38 parameters, device_id included. A NULL value clears the
        /// stored value.
        /// </summary>
        internal override string InsertOrUpdateDeviceNetworkInformation => @"UPDATE [DeviceNetwork]
              SET [ethernet_mode] = @ethernet_mode
                 ,[ipv4_is_used] = @ipv4_is_used
                 ,[ipv4_dhcp] = @ipv4_dhcp
                 ,[ipv4_auto_ip] = @ipv4_auto_ip
                 ,[ipv4_ip_address] = @ipv4_ip_address
                 ,[ipv4_subnet_mask] = @ipv4_subnet_mask
                 ,[ipv4_default_gateway] = @ipv4_default_gateway
                 ,[ipv4_domain_name] = @ipv4_domain_name
                 ,[ipv4_primary_dns] = @ipv4_primary_dns
                 ,[ipv4_secondary_dns] = @ipv4_secondary_dns
                 ,[ipv6_is_used] = @ipv6_is_used
                 ,[ipv6_ra] = @ipv6_ra
                 ,[ipv6_dhcp] = @ipv6_dhcp
                 ,[ipv6_manual_ip] = @ipv6_manual_ip
                 ,[ipv6_manual_ip_pref_length] = @ipv6_manual_ip_pref_length
                 ,[ipv6_linklocal_ip] = @ipv6_linklocal_ip
                 ,[ipv6_stateless_ip] = @ipv6_stateless_ip
                 ,[ipv6_stateless_ip_pref_length] = @ipv6_stateless_ip_pref_length
                 ,[ipv6_stateful_ip] = @ipv6_stateful_ip
                 ,[ipv6_stateful_ip_pref_length] = @ipv6_stateful_ip_pref_length
                 ,[ipv6_default_gateway] = @ipv6_default_gateway
                 ,[ipv6_domain_name] = @ipv6_domain_name
                 ,[ipv6_primary_dns] = @ipv6_primary_dns
                 ,[ipv6_secondary_dns] = @ipv6_secondary_dns
                 ,[wireless_mode] = @wireless_mode
                 ,[wireless_connection_status] = @wireless_connection_status
                 ,[wireless_ssid] = @wireless_ssid
                 ,[wireless_security] = @wireless_security
                 ,[wireless_channel] = @wireless_channel
                 ,[wireless_rssi] = @wireless_rssi
                 ,[wifi_mode] = @wifi_mode
                 ,[wifi_device_name] = @wifi_device_name
                 ,[wifi_ssid] = @wifi_ssid
                 ,[wifi_security] = @wifi_security
                 ,[wifi_pre_shared_key] = @wifi_pre_shared_key
                 ,[wifi_channel] = @wifi_channel
                 ,[interface_type] = @interface_type
              WHERE [device_id] = @device_id;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO [DeviceNetwork]
                      ([device_id]
                      ,[ethernet_mode]
                      ,[ipv4_is_used]
                      ,[ipv4_dhcp]
                      ,[ipv4_auto_ip]
                      ,[ipv4_ip_address]
                      ,[ipv4_subnet_mask]
                      ,[ipv4_default_gateway]
                      ,[ipv4_domain_name]
                      ,[ipv4_primary_dns]
                      ,[ipv4_secondary_dns]
                      ,[ipv6_is_used]
                      ,[ipv6_ra]
                      ,[ipv6_dhcp]
                      ,[ipv6_manual_ip]
                      ,[ipv6_manual_ip_pref_length]
                      ,[ipv6_linklocal_ip]
                      ,[ipv6_stateless_ip]
                      ,[ipv6_stateless_ip_pref_length]
                      ,[ipv6_stateful_ip]
                      ,[ipv6_stateful_ip_pref_length]
                      ,[ipv6_default_gateway]
                      ,[ipv6_domain_name]
                      ,[ipv6_primary_dns]
                      ,[ipv6_secondary_dns]
                      ,[wireless_mode]
                      ,[wireless_connection_status]
                      ,[wireless_ssid]
                      ,[wireless_security]
                      ,[wireless_channel]
                      ,[wireless_rssi]
                      ,[wifi_mode]
                      ,[wifi_device_name]
                      ,[wifi_ssid]
                      ,[wifi_security]
                      ,[wifi_pre_shared_key]
                      ,[wifi_channel]
                      ,[interface_type])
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
                      ,@interface_type);";
        /// <summary>
        /// Inserts one connected client per execution. DeleteDeviceWiFiClients clears the list
        /// first, so the stored set matches the latest list written.
        /// </summary>
        internal override string InsertDeviceWiFiClient => @"INSERT INTO [DeviceWiFiClient]
                  ([device_id]
                  ,[mac_address]
                  ,[wifi_device_name])
              VALUES
                  (@device_id
                  ,@mac_address
                  ,@wifi_device_name);";
        /// <summary>
        /// Removes all Wi-Fi clients of the device. It must run before the inserts of the new list,
        /// or old clients remain.
        /// </summary>
        internal override string DeleteDeviceWiFiClients => @"DELETE FROM [DeviceWiFiClient]
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Upsert of one functionality row per device. All five fields are overwritten on the
        /// UPDATE path, so a NULL parameter clears a stored value.
        /// </summary>
        internal override string InsertOrUpdateDeviceFunctionality => @"UPDATE [DeviceFunctionality]
              SET [fiery_name] = @fiery_name
                 ,[fiery_absolute_name] = @fiery_absolute_name
                 ,[hypas_api_version] = @hypas_api_version
                 ,[hypas_max_apps] = @hypas_max_apps
                 ,[hypas_max_apps_for_mobile] = @hypas_max_apps_for_mobile
              WHERE [device_id] = @device_id;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO [DeviceFunctionality]
                      ([device_id]
                      ,[fiery_name]
                      ,[fiery_absolute_name]
                      ,[hypas_api_version]
                      ,[hypas_max_apps]
                      ,[hypas_max_apps_for_mobile])
                  VALUES
                      (@device_id
                      ,@fiery_name
                      ,@fiery_absolute_name
                      ,@hypas_api_version
                      ,@hypas_max_apps
                      ,@hypas_max_apps_for_mobile);";

        /// <summary>
        /// Inserts one function type per row and per execution. No uniqueness check is made here.
        /// </summary>
        internal override string InsertDevicePolicyManagerFunction => @"INSERT INTO [PolicyManagerFunction]
                  ([device_id]
                  ,[function_type])
              VALUES
                  (@device_id
                  ,@function_type);";
        /// <summary>
        /// Clears the policy-manager function list of the device. It runs before the inserts so
        /// that the list is replaced rather than extended.
        /// </summary>
        internal override string DeleteDevicePolicyManagerFunctions => @"DELETE FROM [PolicyManagerFunction]
              WHERE [device_id] = @device_id;";
        /// <summary>
        /// Inserts one emulation per execution, with its name and number. Nothing here rejects a
        /// repeated emulation.
        /// </summary>
        internal override string InsertDeviceEmulationInfo => @"INSERT INTO [DeviceEmulationInfo]
                  ([device_id]
                  ,[name]
                  ,[emulation_number])
              VALUES
                  (@device_id
                  ,@name
                  ,@emulation_number);";
        /// <summary>
        /// Clears the emulation list of the device before InsertDeviceEmulationInfo writes the new
        /// one.
        /// </summary>
        internal override string DeleteDeviceEmulationInfo => @"DELETE FROM [DeviceEmulationInfo]
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Inserts one serial number per option type, and the type column tells apart the option
        /// units of the same device.
        /// </summary>
        internal override string InsertDeviceOptionSerialNumber => @"INSERT INTO [OptionSerialNumber]
                  ([device_id]
                  ,[type]
                  ,[serial_number])
              VALUES
                  (@device_id
                  ,@type
                  ,@serial_number);";
        /// <summary>
        /// Clears every option serial of the device. It must run first, or a serial stored earlier
        /// stays next to its replacement.
        /// </summary>
        internal override string DeleteDeviceOptionSerialNumbers => @"DELETE FROM [OptionSerialNumber]
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Inserts one maintenance feature type per execution.
        /// </summary>
        internal override string InsertDeviceRemoteMaintenanceFeature => @"INSERT INTO [RemoteMaintenanceFeature]
                  ([device_id]
                  ,[feature_type])
              VALUES
                  (@device_id
                  ,@feature_type);";
        /// <summary>
        /// Clears the remote maintenance features of the device before the new set is inserted.
        /// </summary>
        internal override string DeleteDeviceRemoteMaintenanceFeatures => @"DELETE FROM [RemoteMaintenanceFeature]
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Inserts one USB device type per execution. No uniqueness check is made here.
        /// </summary>
        internal override string InsertDeviceUsbDevices => @"INSERT INTO [UsbDevice]
                  ([device_id]
                  ,[usb_device_type])
              VALUES
                  (@device_id
                  ,@usb_device_type);";
        /// <summary>
        /// Clears the USB device list of the device so that the following inserts replace it.
        /// </summary>
        internal override string DeleteDeviceUsbDevices => @"DELETE FROM [UsbDevice]
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Inserts one default unit per execution, with its unit type and serial number.
        /// </summary>
        internal override string InsertDeviceDefaultUnit => @"INSERT INTO [DeviceDefaultUnit]
                  ([device_id]
                  ,[unit_type]
                  ,[serial_number])
              VALUES
                  (@device_id
                  ,@unit_type
                  ,@serial_number);";
        /// <summary>
        /// Clears the default units of the device before InsertDeviceDefaultUnit writes the new
        /// set.
        /// </summary>
        internal override string DeleteDeviceDefaultUnits => @"DELETE FROM [DeviceDefaultUnit]
              WHERE [device_id] = @device_id;";

        internal override string GetAmountNewlyPolledAlerts => @"SELECT COUNT([device_id]) AS [amount]
              FROM [DeviceAlerts]
              WHERE [device_id] = @device_id AND
              ([receive_time] > @last_posting_time OR [end_time] > @last_posting_time)";

        /// <summary>
        /// device_id selects one base row, so TOP/ORDER BY only guard against duplicates.
        /// </summary>
        internal override string GetLastAlertPostingTimeOfCurrentDevice => @"SELECT TOP (1) [post_alerts_result_time]
              FROM [DeviceBaseInfo]
              WHERE [device_id] = @device_id
              ORDER BY [post_alerts_result_time] DESC";

        /// <summary>
        /// Returns the latest value_updated among the counter rows of the device. NULLs sort last
        /// in descending order, so NULL comes back only when no row has the value. A device without
        /// counter rows returns no row at all.
        /// </summary>
        internal override string GetLastCountersValueChangedOfCurrentDevice => @"SELECT TOP (1) [value_updated]
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id
              ORDER BY [value_updated] DESC";

        /// <summary>
        /// Reads the counter posting time stored on the base row. Compared with
        /// GetLastCountersValueChangedOfCurrentDevice, it shows whether counter values changed
        /// after the last post.
        /// </summary>
        internal override string GetLastCountersPostingTimeOfCurrentDevice => @"SELECT TOP (1) [post_counter_result_time]
              FROM [DeviceBaseInfo]
              WHERE [device_id] = @device_id
              ORDER BY [post_counter_result_time] DESC";

        /// <summary>
        /// Returns the latest value_updated of the toner readings. As for counters, NULL comes back
        /// only when no reading has the value, and no readings give no row.
        /// </summary>
        internal override string GetLastConsumablesValueChangedOfCurrentDevice => @"SELECT TOP (1) [value_updated]
              FROM [DeviceToners]
              WHERE [device_id] = @device_id
              ORDER BY [value_updated] DESC";

        /// <summary>
        /// Reads the consumable posting time from the base row. Compared with the value-changed
        /// query above, it shows whether toner data changed after the last post.
        /// </summary>
        internal override string GetLastConsumablesPostingTimeOfCurrentDevice => @"SELECT TOP (1) [post_consumable_result_time]
              FROM [DeviceBaseInfo]
              WHERE [device_id] = @device_id
              ORDER BY [post_consumable_result_time] DESC";


        /// <summary>
        /// Reads the base row alone, so it also serves deleted devices. SelectDeviceBaseInfo, by
        /// contrast, needs a Device row.
        /// </summary>
        internal override string SelectOnlyDeviceBaseInfo => @"SELECT * 
                FROM [DeviceBaseInfo] 
              WHERE [device_id] = @device_id";

        /// <summary>
        /// The one delegating member that takes an argument. deviceIdsParams is passed to
        /// Queries.SelectEnrolledCertificatesExpires, and its result is returned unchanged.
        /// </summary>
        internal override string SelectEnrolledCertificatesExpires(string deviceIdsParams) => Queries.SelectEnrolledCertificatesExpires(deviceIdsParams);

        /// <summary>
        /// Returns the newest added_time of the counter rows. UpdateCounterRefreshTime moves this
        /// value forward without storing new counter values.
        /// </summary>
        internal override string GetLastCountersValueAddedOfCurrentDevice => @"SELECT TOP (1) [added_time]
              FROM [DeviceCounter]
              WHERE [device_id] = @device_id
              ORDER BY [added_time] DESC";

        /// <summary>
        /// Returns the newest added_time of the toner readings. UpdateToners and
        /// UpdateTonersGateway can change it by rewriting added_time on an existing row.
        /// </summary>
        internal override string GetLastConsumablesValueAddedOfCurrentDevice => @"SELECT TOP (1) [added_time]
              FROM [DeviceToners]
              WHERE [device_id] = @device_id
              ORDER BY [added_time] DESC";

        /// <summary>
        /// Among these statements, only this one writes domain_name. The device inserts leave it
        /// unset, so it stays empty until this runs.
        /// </summary>
        internal override string UpdateDeviceDomainName => @"UPDATE [DeviceBaseInfo]
              SET [domain_name] = @domain_name
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Updates the address and its sortable form together, so sorting by sortable_ip stays in
        /// step with ip_address. Writing one without the other would let the two columns diverge.
        /// </summary>
        internal override string UpdateDeviceIpAddress => @"UPDATE [DeviceBaseInfo]
              SET [ip_address] = @ip_address
                 ,[sortable_ip] = @sortable_ip
              WHERE [device_id] = @device_id;";

        /// <summary>
        /// Matches only registered local-agent devices at the exact stored address.
        /// </summary>
        internal override string GetRegisteredUsbDeviceIdsByAddress => @"SELECT [d].[device_id]
              FROM [Device] AS [d]
              INNER JOIN [DeviceBaseInfo] AS [dbi] ON [dbi].[device_id] = [d].[device_id]
              WHERE [is_local_device_agent] = 1 AND [registered_to_dordalix]=1 AND [dbi].[ip_address] = @ipAddress;";

        /// <summary>
        /// Status 12 is counted as not connected, the same code that
        /// SelectOnlineJalrovikDevicesBaseInfoLight excludes.
        /// </summary>
        internal override string CountNotConnectedDevices => @"SELECT count(*) FROM ""Device"" WHERE ""status""=12" + 
            " AND \"device_id\" IN (@deviceIds)";

        /// <summary>
        /// Only logs for devices that still have a base row are returned, newest outage first.
        /// </summary>
        internal override string SelectDeviceOfflineLog => @"SELECT ""DeviceOfflineLog"".*, ""serial_number"", ""model_name"", ""ip_address"", ""host_name""
FROM ""DeviceOfflineLog""
INNER JOIN ""DeviceBaseInfo"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceOfflineLog"".""device_id""
ORDER BY ""DeviceOfflineLog"".""offline_time"" DESC";
        /// <summary>
        /// An open outage is a row with no online_time.
        /// </summary>
        internal override string SelectDeviceOfflineLogForDevice => @"SELECT ""id"" FROM ""DeviceOfflineLog""
        WHERE ""device_id"" = @device_id AND ""online_time"" IS NULL";
        internal override string InsertDeviceOfflineLog => @"INSERT INTO ""DeviceOfflineLog""
                    (""device_id""
                    ,""offline_time""
                    ,""update_time""
                    ,""reason"")
                VALUES
                    (@device_id
                    ,@time
                    ,@time
                    ,@reason)";
        /// <summary>
        /// Only the open log row of the device gets the new online and update times; outages
        /// closed earlier keep their recorded times.
        /// </summary>
        internal override string UpdateDeviceOfflineLog => @"UPDATE ""DeviceOfflineLog""
                SET
                    ""online_time"" = @time
                    ,""update_time"" = @time
                WHERE ""device_id"" = @device_id AND ""online_time"" IS NULL";

        /// <summary>
        /// The intent is to keep roughly the newest 100 outages by offline_time. Rows older than the
        /// 101st newest offline_time are removed.
        /// </summary>
        internal override string DeleteDeviceOfflineLog => @"DELETE FROM ""DeviceOfflineLog""
	WHERE ""offline_time"" < (SELECT MIN(""newest"".""offline_time"") FROM (SELECT TOP (101) ""offline_time"" FROM ""DeviceOfflineLog"" ORDER BY
	""DeviceOfflineLog"".""offline_time"" DESC) AS ""newest"" HAVING COUNT(*) > 100)";

        /// <summary>
        /// Drops log rows of any device not currently in status 12, including devices that no
        /// longer exist.
        /// </summary>
        internal override string DeleteOnlineDeviceOfflineLog => @"DELETE FROM ""DeviceOfflineLog""
	WHERE NOT EXISTS 
(SELECT * FROM ""Device"" 
WHERE ""Device"".""device_id"" = ""DeviceOfflineLog"".""device_id"" AND ""Device"".""status"" = 12)";

        /// <summary>
        /// UPDLOCK holds the row until the surrounding transaction ends, so concurrent status
        /// read-modify-write runs serialize. Outside a transaction the lock is released as soon as
        /// the statement finishes.
        /// </summary>
        internal override string SelectDeviceStatus => @"SELECT ""status""
              FROM ""Device""
              WITH (UPDLOCK) 
              WHERE ""device_id"" = @device_id";


        /// <summary>
        /// Clears all general consumables of the device. InsertGeneralConsumables then adds the
        /// fresh set one row at a time.
        /// </summary>
        internal override string DeleteGeneralConsumables => @"DELETE FROM ""GeneralConsumables"" WHERE ""device_id"" = @device_id";
        /// <summary>
        /// Inserts one consumable per execution, with its type, name, capacity, level and colorant.
        /// </summary>
        internal override string InsertGeneralConsumables => @"INSERT INTO ""GeneralConsumables""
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
        /// <summary>
        /// Returns every general consumable of the device with SELECT * and no ordering.
        /// </summary>
        internal override string SelectGeneralConsumables => @"SELECT * FROM ""GeneralConsumables"" WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Writes toner_pattern on Device, and SelectTonerStatus reads it back together with
        /// color_mono. A deleted device has no Device row, so the statement changes nothing for it.
        /// </summary>
        internal override string UpdateTonerInstallPatternInformation => @"UPDATE ""Device"" 
              SET ""toner_pattern"" = @toner_pattern  
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// A NULL flag counts as unregistered, the same as 0. The inner join skips Device rows
        /// without a base row.
        /// </summary>
        internal override string SelectUnregisteredDevices => @"SELECT d.""device_id"" FROM ""Device"" d INNER JOIN ""DeviceBaseInfo"" dbi ON dbi.""device_id"" = d.""device_id"" WHERE d.""registered_to_dordalix"" IS NULL OR d.""registered_to_dordalix"" = 0";
    }
}
