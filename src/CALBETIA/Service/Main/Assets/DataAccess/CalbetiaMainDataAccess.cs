/*
 * Reads device inventory data from the database and clears devices and certain tasks. Each call
 * opens a fresh controller from the base class settings and connection string and disposes it
 * before returning. The lookup methods share one pattern: a SQL text with a list placeholder has
 * its values bound as parameters when the list holds fewer than MaximumParametersNumberFirebird
 * values, and otherwise has the placeholder replaced by a formatted literal list. Rows are turned
 * into models by the static readers of CalbetiaMainDataBaseReader. No state is shared between
 * calls beyond the inherited settings, so the methods can be called in any order.
 */
using CALBETIA.Service.Main.Assets.DataAccess.Abstract;
using CALBETIA.Service.Main.Models;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.AddressBook.Query;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using System.Linq;

namespace CALBETIA.Service.Main.Assets.DataAccess
{
    /// <summary>
    /// CalbetiaMainDataAccess
    /// </summary>
    /// <seealso cref="BaseDataAccess" />
    /// <seealso cref="ICalbetiaMainDataAccess" />
    public sealed class CalbetiaMainDataAccess : BaseDataAccess, ICalbetiaMainDataAccess
    {
        #region private

        /// <summary>
        /// Resolved from the IoC container when the instance is built, so the container must
        /// already have a logger registered for this type.
        /// </summary>
        private readonly ILogger<CalbetiaMainDataAccess> logger = IoC.Instance().Get<ILogger<CalbetiaMainDataAccess>>();
        private readonly QueryProvider _queryProvider;

        #endregion

        #region public

        /// <summary>
        /// The maximum parameters number firebird
        /// </summary>
        public const int MaximumParametersNumberFirebird = 200;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalbetiaMainDataAccess"/> class.
        /// </summary>
        public CalbetiaMainDataAccess()
        {
            // The factory picks the MsSql or Firebird query provider according to the base class
            // Settings, which therefore must be available by the time this constructor body runs.
            this._queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DeviceInformation> GetDeviceInformation()
        {
            // Starts as an empty list but is overwritten by the query result inside the using
            // block.
            IEnumerable<DeviceInformation> deviceInformations = new List<DeviceInformation>();
            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                // For each device the inner query picks the DeviceToners row with the highest id,
                // so only the newest toner reading is joined: a device with toner rows 3 and 7
                // gets row 7. The inner joins drop devices that lack a toner, Device or
                // DeviceBaseInfo row. The left join keeps devices without firmware and leaves
                // those columns null. Grouping by every selected column collapses identical result
                // rows.
                const string GetDeviceInformationCommandText = @"SELECT 
	            ""d"".""device_id""
	            ,""base_model_name""
	            ,""brand_name""
	            ,""dbi"".""ip_address""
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
	            ,""dbi"".""ip_address""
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
                // Runs without parameters and maps the rows through ReadDevices, which reads every
                // row into a list.
                deviceInformations = controller.Select(GetDeviceInformationCommandText, CalbetiaMainDataBaseReader.ReadDevices);
            }
            return deviceInformations;
        }
        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns></returns>
        public IEnumerable<DeviceInformation> GetDeviceInformation(IEnumerable<string> deviceIds)
        {
            // deviceIds must not be null, since Count and ToArray are called on it without a
            // check.
            IEnumerable<DeviceInformation> deviceInformations = null;
            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                // Same query as the parameterless overload, except that the newest-toner subquery
                // is limited to the ids in the @deviceIds placeholder, which is filled differently
                // depending on the list size below.
                const string GetDeviceInformationCommandText = @"SELECT 
	            ""d"".""device_id""
	            ,""base_model_name""
	            ,""brand_name""
	            ,""dbi"".""ip_address""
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
	            ,""dbi"".""ip_address""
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

                // The list size decides how @deviceIds is filled. With 150 ids the values are
                // bound as parameters, and with 200 or more they are written into the SQL text,
                // keeping the parameter count below the limit named for Firebird.
                if (deviceIds.Count() < MaximumParametersNumberFirebird)
                {
                    // CreateListParams returns both a rewritten query and the matching parameter
                    // array, so the query in cmdBase, not the constant, must be executed.
                    IDbDataParameterForList cmdBase = BaseDbParamsHelper.CreateListParams(controller, deviceIds.ToArray(), "@deviceIds", GetDeviceInformationCommandText);
                    deviceInformations = controller.Select(cmdBase.Query, cmdBase.ParametersArray, CalbetiaMainDataBaseReader.ReadDevices);
                    return deviceInformations;
                }

                // For large lists the ids are formatted by FirebirdQueryHelper into text that
                // replaces the placeholder, and the query then runs with no parameters.
                var deviceIdsFirebird = FirebirdQueryHelper.FormatStringParameter(deviceIds);
                string queryString = GetDeviceInformationCommandText.Replace("@deviceIds", deviceIdsFirebird);

                deviceInformations = controller.Select(
                    queryString,
                    CalbetiaMainDataBaseReader.ReadDevices);
            }
            return deviceInformations;
        }

        /// <summary>
        /// Finds the ids of devices whose IP address or host name equals any of the given values,
        /// ignoring case. Returns null rather than an empty sequence when the list is null or
        /// empty.
        /// </summary>
        public IEnumerable<string> GetDeviceIds(List<string> ipAddresses)
        {
            if ((ipAddresses == null) || (!ipAddresses.Any()))
            {
                return null;
            }

            IEnumerable<string> deviceIds;

            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                // Both the inputs and the stored ip_address and host_name are upper-cased, so
                // "printer-a" matches a host name stored as "PRINTER-A"; null entries stay null.
                // The projection is lazy and is evaluated by ToArray or FormatStringParameter
                // below.
                IEnumerable<string> ipAddressesUpper = ipAddresses.Select(s => s?.ToUpper());

                // The same @ipAddresses list is tested against both columns, and the inner join
                // with Device keeps only ids that also have a Device row.
                const string GetDeviceIdsString = @"SELECT ""DeviceBaseInfo"".""device_id""
              FROM ""DeviceBaseInfo""
			  INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              WHERE UPPER(""DeviceBaseInfo"".""ip_address"") IN (@ipAddresses) OR UPPER(""DeviceBaseInfo"".""host_name"") IN (@ipAddresses)";

                // The threshold is tested on the original list, which has the same count as the
                // upper-cased projection.
                if (ipAddresses.Count() < MaximumParametersNumberFirebird)
                {
                    IDbDataParameterForList cmdBase = BaseDbParamsHelper.CreateListParams(controller, ipAddressesUpper.ToArray(), "@ipAddresses", GetDeviceIdsString);
                    deviceIds = controller.Select(cmdBase.Query, cmdBase.ParametersArray, CalbetiaMainDataBaseReader.ReadDeviceIds);
                    return deviceIds;
                }
                // Large lists are inlined from the upper-cased values, so matching stays
                // case-insensitive on this path too.
                string ipAddressesFirebird = FirebirdQueryHelper.FormatStringParameter(ipAddressesUpper);
                string queryString = GetDeviceIdsString.Replace("@ipAddresses", ipAddressesFirebird);

                deviceIds = controller.Select(queryString, CalbetiaMainDataBaseReader.ReadDeviceIds);
            }
            return deviceIds;
        }

        /// <summary>
        /// Removes every device together with its related rows in all the listed tables, in one
        /// statement and without parameters.
        /// </summary>
        public void DeleteDevices()
        {
            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                // A Firebird EXECUTE BLOCK that loops over each device_id in Device and, for each
                // id, deletes from the dependent tables before removing the Device and
                // DeviceBaseInfo rows. AlertDetails is cleared first because its rows are found
                // through EventTracking ids, which the next statement deletes. DeviceBaseInfo rows
                // whose id has no Device row are never reached by the loop and stay.
                string sqlQueryString = @"EXECUTE BLOCK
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
                // The whole block runs as a single non-query command on the controller, and the
                // EXECUTE BLOCK syntax is specific to Firebird.
                controller.ExecuteNonQuery(sqlQueryString);
            }
        }

        /// <summary>
        /// Only Tasks rows with task_type 4 are removed, for every device at once; rows of any
        /// other type are left untouched.
        /// </summary>
        public void DeleteDiscoveryTasks()
        {
            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                const string sqlQueryString = @"DELETE FROM ""Tasks"" WHERE ""task_type"" = 4";
                controller.ExecuteNonQuery(sqlQueryString);
            }
        }

        /// <summary>
        /// Gets the device discovered on.
        /// </summary>
        /// <param name="ipAddresses">The ip addresses.</param>
        /// <returns></returns>
        public IEnumerable<System.DateTime> GetDeviceDiscoveredOnDates(List<string> ipAddresses)
        {
            // ipAddresses must not be null, since Count is called on it without a check.
            IEnumerable<System.DateTime> devicesDiscovredDates = null;

            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                // Unlike GetDeviceIds, IP addresses and host names are compared exactly, without
                // upper-casing. Only discovered_on is returned, one date per matching row in no
                // set order, so the dates cannot be tied back to devices.
                const string GetDeviceDiscoveredOnString = @"SELECT ""Device"".""discovered_on""
              FROM ""Device""
              INNER JOIN ""DeviceBaseInfo"" ON ""Device"".""device_id"" = ""DeviceBaseInfo"".""device_id""
              WHERE (""DeviceBaseInfo"".""ip_address"" IN (@ipAddresses) OR ""DeviceBaseInfo"".""host_name"" IN (@ipAddresses))";

                // Same split as the other lookups: fewer than MaximumParametersNumberFirebird
                // values are bound as parameters, and larger lists are formatted into the SQL
                // text.
                if (ipAddresses.Count() < MaximumParametersNumberFirebird)
                {
                    IDbDataParameterForList cmdBase = BaseDbParamsHelper.CreateListParams(controller, ipAddresses.ToArray(), "@ipAddresses", GetDeviceDiscoveredOnString);
                    devicesDiscovredDates = controller.Select(cmdBase.Query, cmdBase.ParametersArray, CalbetiaMainDataBaseReader.ReadDevicesDiscoveredOnTime);
                    return devicesDiscovredDates;
                }

                var ipAddressesFirebird = FirebirdQueryHelper.FormatStringParameter(ipAddresses);
                string queryString = GetDeviceDiscoveredOnString.Replace("@ipAddresses", ipAddressesFirebird);

                devicesDiscovredDates =
                    controller.Select(queryString, CalbetiaMainDataBaseReader.ReadDevicesDiscoveredOnTime);
            }
            return devicesDiscovredDates;
        }

        #endregion
    }
}
