/*
 * Reads and writes the gateway agent record and per-device data: agent settings and tokens,
 * registration flags, and device details such as firmware, optional functions, option units, HyPAS
 * applications, toner levels, counters, open alerts and adaptor parameters. Each public method
 * opens its own controller from DatabaseFactory with Settings and ConnectionString, builds
 * parameters through DbParamGatewayHelper, runs one statement and, for reads, hands the rows to a
 * GatewayConverter method that shapes the result. The controller lives only inside the method's
 * using block, so calls share no connection and need no set order. Most methods choose a
 * GatewayQueriesFirebird query when Firebird is true and an inline bracket-quoted query otherwise.
 * CreateAgent, DeleteAgent, UpdateDeviceRegistrationStatus and GetOBROVIKRegisteredDevices always
 * run their inline text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.DomainModel.Alerts;
using OBROVIK.DataAccess.Data.Gateway.Model;
using OBROVIK.DataAccess.Data.Gateway.Helper;
using OBROVIK.DataAccess.Data.Gateway.Converter;
using OBROVIK.DataAccess.Data.DeviceRegistration.Models;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Gateway;

namespace OBROVIK.DataAccess.Data.Gateway
{
    /// <summary>
    /// class for Gateway data access
    /// </summary>
    public class GatewayDataAccess : BaseDataAccess, IGatewayDataAccess
    {
        /// <summary>
        /// The value is a namespace-qualified name ending in .xml; because it is const, the
        /// compiler copies the literal into any code that reads it.
        /// </summary>
        private const string _alertXML = "OBROVIK.Utility.DomainModel.Alerts.AlertStatusIdentifier.xml";
        /// <summary>
        /// default constructor
        /// </summary>
        public GatewayDataAccess()
        {

        }

        /// <summary>
        /// The internal database and an external Firebird one run the Firebird form of the queries.
        /// </summary>
        private bool Firebird => Settings.IsFirebirdDatabaseEngine();

        #region AgentSettings        
        /// <summary>
        /// method to get Agent Settings
        /// </summary>
        /// <returns>AgentSettingsInfo object</returns>
        public AgentSettingsInfo GetAgentSettings()
        {
            // The using block disposes the controller when the select returns or throws, so no
            // controller outlives the call that created it.
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Firebird is evaluated on each access by asking Settings, so a changed engine
                // setting takes effect on the next call. The inline query has no WHERE clause and
                // reads the Agent table as a whole. Which row becomes the single AgentSettingsInfo
                // is decided by GatewayConverter.GetAgentSettingsInfo. ISNULL turns a null
                // user_name, password or description into an empty string, so the converter gets
                // '' for those three, while the other columns, tokens included, can still arrive
                // as null.
                return dbController.Select<AgentSettingsInfo>(Firebird ? GatewayQueriesFirebird.GetAgentInfo : "SELECT\r\n\t                                [agent_id] ,\r\n\t                                [device_rest_url],\r\n\t                                ISNULL([user_name],'') as [user_name],\r\n\t                                ISNULL([password],'') as [password],\r\n\t                                [access_code],\r\n\t                                ISNULL([description],'') as [description],\r\n\t                                [connection_mode],\r\n\t                                [device_registration_mode],\r\n                                    [access_token],\r\n                                    [refresh_token]\r\n                                FROM\r\n                                Agent",
                    GatewayConverter.GetAgentSettingsInfo);
            }
        }

        /// <summary>
        /// method to create agent settings
        /// </summary>
        /// <param name="request">request object containing Agent details</param>
        /// <returns>Identity value</returns>
        public int CreateAgent(CreateAgent request)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {                
                // The helper creates the parameters through this controller, so they match its
                // engine. ToArray turns the sequence into the array form that ExecuteScalar
                // receives here.
                var parameters = DbParamGatewayHelper.CreateAgentDBParams(dbController, request).ToArray();
                // OUTPUT INSERTED.agent_internal_id makes the insert return the generated internal
                // id as its one scalar value. That value is cast to int and returned, so the
                // caller gets the new row's key without a second query. agent_internal_id is not
                // in the column list; its value comes from the database.
                return (int)dbController.ExecuteScalar("INSERT INTO Agent\r\n                                (\r\n\t                                [agent_id] ,\r\n\t                                [device_rest_url],\r\n\t                                [user_name],\r\n\t                                [password],\r\n\t                                [access_code],\r\n\t                                [description],\r\n\t                                [connection_mode],\r\n\t                                [device_registration_mode],\r\n                                    [access_token],\r\n                                    [refresh_token]\r\n                                )\r\n                                OUTPUT INSERTED.agent_internal_id\r\n                                VALUES\r\n                                (\r\n                                    @agentId,\r\n                                    @deviceRestURL,\r\n                                    @userName,\r\n                                    @password,\r\n                                    @accessCode,\r\n                                    @description,\r\n                                    @connectionMode,\r\n                                    @deviceRegistrationMode,\r\n                                    @accessToken,\r\n                                    @refreshToken\r\n                                )", parameters);
            }
        }

        /// <summary>
        /// method to delete agent
        /// </summary>
        /// <returns>true if an agent was deleted</returns>
        public bool DeleteAgent(string agentId)
        {
            // Starting below zero means the method can only report true once ExecuteNonQuery has
            // returned a positive row count.
            int results = -1;
            try
            {
                using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var parameters = DbParamGatewayHelper.AgentIdDBParam(dbController, agentId);
                    // Every row whose agent_id equals the argument is removed, so duplicates all
                    // go in one call and the count can be above 1.
                    results = dbController.ExecuteNonQuery("DELETE FROM Agent where agent_id=@agentId", parameters);
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace, so a database
                // failure reaches the caller as an exception rather than turning into a false
                // result.
                throw;
            }
            // Example: deleting an agent_id with one matching row gives results = 1 and true; an
            // id with no row gives 0 and false.
            return results > 0;
        }

        /// <summary>
        /// method to update access token
        /// </summary>
        /// <returns>count value</returns>
        public int UpdateAccessToken(string accessToken)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Only the @accessToken parameter is bound; no agent id is passed to this update.
                var parameters = DbParamGatewayHelper.UpdateAccessTokenDBParams(dbController, accessToken);
                // The inline form has no WHERE clause, so every Agent row gets the new
                // access_token. The result is the number of rows updated, which is 0 when the
                // Agent table is empty.
                return dbController.ExecuteNonQuery(Firebird ? GatewayQueriesFirebird.UpdateAccessToken : "UPDATE Agent \r\n                                                     SET access_token = @accessToken", parameters);
            }
        }

        /// <summary>
        /// method to update registration status
        /// </summary>
        /// <returns>count value</returns>
        public int UpdateDeviceRegistrationStatus()
        {
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // This resets every device whose dordalix_registration_method is 2, with no device
                // filter. Those rows get registered_to_dordalix = 0 and dordalix_registration_method = 1, so
                // they no longer match the query in GetOBROVIKRegisteredDevices. The return value is
                // the number of rows changed, which is 0 when no device uses method 2.
                return dbController.ExecuteNonQuery("UPDATE DEVICE \r\n                                                                    SET registered_to_dordalix = 0,dordalix_registration_method=1 where dordalix_registration_method=2");
            }
        }

        /// <summary>
        /// method to update registration status
        /// </summary>
        /// <returns>count value</returns>
        public int UpdateSpecificDeviceRegistrationStatus(string deviceId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The helper binds deviceId as @deviceId, the name the inline SQL uses. The
                // per-device queries further down build their parameter with this same helper.
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);
                // Unlike the bulk reset, this resets the given device whatever its current
                // dordalix_registration_method is. It returns 0 when no Device row has that device_id.
                return dbController.ExecuteNonQuery(Firebird ? GatewayQueriesFirebird.UpdateSpecificDeviceRegistrationStatusToNotRegistered : "UPDATE DEVICE \r\n                                                                    SET registered_to_dordalix = 0,dordalix_registration_method=1 where device_id=@deviceId", parameters);
            }
        }
        /// <summary>
        /// method to get Obrovik registered devices info
        /// </summary>
        /// <returns></returns>
        public List<string> GetOBROVIKRegisteredDevices()
        {
            // registered_to_dordalix is matched against the string 'true' here but set to 0 by the
            // updates above. A row therefore matches only when the engine converts that string to
            // the column's stored true value.
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // These are the same rows the bulk reset in UpdateDeviceRegistrationStatus clears:
                // registered devices with dordalix_registration_method 2. Calling that reset first
                // leaves this list empty.
                return dbController.Select<List<String>>("SELECT device_id from Device where registered_to_dordalix='true' and dordalix_registration_method=2",
                    GatewayConverter.GetOBROVIKRegisteredDevices);
            }
        }
        /// <summary>
        /// method to get device registration info
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns></returns>
        public DeviceRegistrationModel GetDeviceRegistrationInfo(string deviceId)
        {
            // Starting at null means the method returns whatever the converter produced and adds
            // no default of its own.
            DeviceRegistrationModel deviceRegistrationModel = null;
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);
                // The three INNER JOINs require matching rows in DeviceBaseInfo, DeviceCapability
                // and DeviceFirmware. A device missing any one of them yields no row at all, even
                // when its Device row exists. Columns come from four tables under the dev, dbi, dc
                // and df aliases, and GatewayConverter.GetDeviceRegistrationModel reads them.
                deviceRegistrationModel = dbController.Select<DeviceRegistrationModel>(Firebird ? GatewayQueriesFirebird.SelectDeviceRegistrationInformation : "\r\nSELECT \r\n                    dev.device_id,--0 device id\r\n                    dbi.model_name, --1\r\n                    dbi.base_model_name,--2\r\n                    dbi.serial_number, --3\r\n                    dbi.ip_address, --4\r\n                    dbi.description,--5 description\r\n\t\t\t\t    dev.brand_name,--6 vendor\r\n\t\t\t\t    dev.oem_brand_name,--7\r\n\t\t\t\t    dev.mac_address,--8 mac adr\r\n\t\t\t\t    dbi.host_name,--9 hostname\r\n\t\t\t\t    dev.asset_number,--10 assetnumber\r\n\t\t\t\t    dev.toner_container_name_black,--11\r\n\t\t\t\t    dev.toner_container_name_cyan,--12\r\n\t\t\t\t    dev.toner_container_name_magenta,--13\r\n\t\t\t\t    dev.toner_container_name_yellow,--14\r\n                    dev.toner_container_name_waste,--14\r\n\t\t\t\t    dev.print_speed,--15 print spd\r\n                    dc.support_duplexer,--16 duplex support\r\n                    dc.color_mono,--17 color support\r\n\t\t\t\t    dev.subnet_mask,--18\r\n                    df.system_firmware,--19\r\n                    df.scanner_firmware,--20\r\n                    df.fax_firmware_port1,--21\r\n                    df.fax_firmware_port2,--22\r\n                    df.panel_firmware,--23\r\n                    df.nic_firmware,--24\r\n                    df.hypas_emd_firmware,--25\r\n                    df.browser_firmware,--26\r\n                    df.engine_firmware,--27\r\n                    df.enhancement_package,--28\r\n                    df.color1_firmware,--29\r\n                    df.color2_firmware,--30\r\n                    df.fax_system_firmware,--31\r\n                    df.motor_firmware,--32\r\n                    df.highvolt_firmware,--33\r\n                    df.mailbox3000_firmware,--34\r\n                    df.finisher1000_firmware,--35\r\n                    df.finisher3000_mainframe_firmware,--36\r\n                    df.feeder3000_firmware,--37\r\n                    df.sleep_firmware,--38\r\n                    df.panel_optional_language_fw,--39\r\n                    df.optional_languages_firmware,--40\r\n                    df.panel_dictionary_firmware,--41\r\n                    df.feeder500_firmware,--42\r\n                    df.finisher3000_middle_firmware,--43\r\n                    df.color_table1_for_copy_firmware,--44\r\n                    df.color_table2_for_copy_firmware,--45\r\n                    df.solution_firmware,--46\r\n                    df.document_processor_firmware,--47\r\n                    df.feeder500_ex_firmware,--48\r\n                    df.subpanel_firmware,--49\r\n                    df.ocr_firmware,--50\r\n                    df.ecm_firmware,--51\r\n                    df.finisher300_inner_firmware,--52\r\n                    df.feeder_common_firmware,--53\r\n                    df.finisher10003000_main_firmware,--54\r\n                    df.optional_cassette2_firmware,--55\r\n                    df.optional_cassette3_firmware,--56\r\n                    df.optional_cassette4_firmware--57\r\n\r\n             FROM \r\n                [Device] dev\r\n                INNER JOIN [DeviceBaseInfo] dbi ON dev.device_id=dbi.device_id\r\n\t\t\t\tINNER JOIN [DeviceCapability] dc ON dev.device_id=dc.device_id\r\n\t\t\t\tINNER JOIN [DeviceFirmware] df ON dev.device_id=df.device_id\r\n\t\t\t --LEFT JOIN [Hypas] hy ON dev.device_id = hy.device_id\r\n\r\n\t\t\t --LEFT JOIN [DeviceMediaInput] dmi ON dev.device_id = dmi.device_id\r\n\t\t\t --LEFT JOIN [DeviceMemory] dmem ON dev.device_id = dmem.device_id\r\n             WHERE \r\n                dev.device_id = @deviceId;",
                    parameters,
                    GatewayConverter.GetDeviceRegistrationModel);
            }
            // No null check is made here; callers receive the converter's result for an empty row
            // set as it is.
            return deviceRegistrationModel;
        }
        
        /// <summary>
        /// method to get optional functions list
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns></returns>
        public List<OptionalFunction> GetOptionalFunctions(string deviceId)
        {
            List<OptionalFunction> optionalFunctions = null;
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);
                // The query selects device_id, type, status, license_type, remaining_counts and
                // expiration_date for the one device. With no ORDER BY, the list order is whatever
                // order the engine returns the rows in.
                optionalFunctions = dbController.Select<List<OptionalFunction>>(Firebird ? GatewayQueriesFirebird.SelectOptionalFunctionsByDeviceId : "SELECT [device_id]\r\n                  ,[type]\r\n                  ,[status]\r\n                  ,[license_type]\r\n                  ,[remaining_counts]\r\n                  ,[expiration_date]\r\n              FROM [OptionalFunctions]\r\n              WHERE [device_id] = @deviceId",
                    parameters,
                    GatewayConverter.OptionalFunctionsFrom);
            }
            return optionalFunctions;
        }

        /// <summary>
        /// method to get Device Option Unit
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns></returns>
        public List<DeviceOptionUnit> GetDeviceOptionUnit(string deviceId)
        {
            List<DeviceOptionUnit> deviceOptionUnits = null;
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);
                // Only unit_category and unit_name are read, so each DeviceOptionUnit built by
                // GetDeviceUnits sees just those two columns. Row order is not fixed.
                deviceOptionUnits = dbController.Select<List<DeviceOptionUnit>>(Firebird ? GatewayQueriesFirebird.SelectDeviceOptionUnits : "SELECT [unit_category]\r\n                  ,[unit_name]\r\n              FROM [DeviceOptionUnit]\r\n              WHERE [device_id] = @deviceId",
                    parameters,
                    GatewayConverter.GetDeviceUnits);
            }
            return deviceOptionUnits;
        }
        /// <summary>
        /// method to get hypas information
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns></returns>
        public List<HyPASApplication> GetHyPASApplications(string deviceId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);
                // ToList here is the LINQ extension. It copies the converter's list into a new
                // List, and it throws ArgumentNullException if the converter returns null.
                return dbController.Select<List<HyPASApplication>>(Firebird ? GatewayQueriesFirebird.SelectHyPASApplications : "SELECT [device_id]\r\n                  ,[application_id]\r\n                  ,[name]\r\n                  ,[status]\r\n                  ,[category]\r\n                  ,[license]\r\n                  ,[license_date]\r\n                  ,[type]\r\n                  ,[version]\r\n                  ,[remaining_trial_counts]\r\n                  ,[expiration_date_of_trial]\r\n                  ,[application_state]\r\n              FROM [HyPAS]\r\n              WHERE [device_id] = @deviceId",
                    parameters,
                    GatewayConverter.GetHyPASApplications).ToList();
            }
        }

        /// <summary>
        /// method to get current device consumable information
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns></returns>
        public OBROVIK.Utility.DomainModel.Gateway.DeviceConsumables GetCurrentDeviceConsumables(string deviceId)
        {
            OBROVIK.Utility.DomainModel.Gateway.DeviceConsumables DeviceConsumables;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);

                // TOP(1) with ORDER BY added_time DESC keeps only the newest toner reading.
                // Example: readings added at 09:00 and at 10:00 return the 10:00 levels. The INNER
                // JOIN means a device with no DeviceToners row yields no row. Container names come
                // from Device and levels from DeviceToners, so both describe the same device in
                // one result.
                DeviceConsumables = dbController.Select<OBROVIK.Utility.DomainModel.Gateway.DeviceConsumables >(Firebird ? GatewayQueriesFirebird.SelectCurrentDeviceConsumables : "SELECT\r\n                TOP(1) \r\n\t            t.toner_level_black,\r\n\t            t.toner_level_cyan,\r\n\t            t.toner_level_magenta,\r\n\t            t.toner_level_yellow,\r\n                t.toner_level_waste,\r\n\t            d.toner_container_name_black, \r\n\t            d.toner_container_name_cyan, \r\n\t            d.toner_container_name_magenta, \r\n\t            d.toner_container_name_yellow,\r\n                d.toner_container_name_waste,\r\n                t.added_time \r\n            FROM [Device] [d] \r\n                INNER JOIN [DeviceToners] [t]\r\n                ON [d].[device_id] = [t].[device_id]\r\n            WHERE d.device_id = @deviceId\r\n            ORDER BY t.added_time DESC",
                    parameters,
                    GatewayConverter.ConvertDeviceConsumables);
            }
            return DeviceConsumables;
        }

        /// <summary>
        /// method to get device counters
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns></returns>
        public DeviceCounters GetDeviceCounters(string deviceId)
        {
            DeviceCounters DeviceCounters;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);

                // Here the newest row is picked by the highest id, not by a time column. Example:
                // rows with ids 7, 12 and 9 return id 12. SELECT * passes every DeviceCounter
                // column to GetCountersFrom, so adding a column to that table changes what the
                // converter receives.
                DeviceCounters = dbController.Select<DeviceCounters>(Firebird ? GatewayQueriesFirebird.SelectLastCounters : "SELECT TOP(1) * FROM [DeviceCounter] WHERE [device_id]=@deviceId ORDER BY [id] DESC",
                    parameters,
                    GatewayConverter.GetCountersFrom);
            }
            return DeviceCounters;
        }

        /// <summary>
        /// method to get Current Device Alerts
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns></returns>
        public IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId)
        {
            IEnumerable<CurrentDeviceAlert> CurrentDeviceAlerts;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);

                // Only alerts with is_completed = 0 are returned, so completed alerts for the
                // device never appear. No ORDER BY is given, so receive_time order is not
                // guaranteed.
                CurrentDeviceAlerts = dbController.Select<IEnumerable<CurrentDeviceAlert>>(Firebird ? GatewayQueriesFirebird.SelectAllCurrentDeviceAlerts : "\r\n            SELECT \r\n                [severity_level]\r\n                ,[training_level]\r\n                ,[group]\r\n                ,[group_index]\r\n                ,[location]\r\n                ,[code]\r\n                ,[description]\r\n                ,[receive_time] \r\n            FROM [DeviceAlerts]\r\n            WHERE \r\n                device_id=@deviceId AND\r\n                [is_completed] = 0",
                    parameters,
                    GatewayConverter.ConvertCurrentDeviceAlerts);
            }
            return CurrentDeviceAlerts;
        }

        /// <summary>
        /// method to get Device adaptor params
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns></returns>
        public DeviceAdaptorParams GetDeviceAdaptorParams(string deviceId)
        {

            DeviceAdaptorParams DeviceAdaptorParams;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamGatewayHelper.CreateDeviceIdDbParams(dbController, deviceId);

                // Device must have a DeviceBaseInfo row because of the INNER JOIN.
                // DeviceConnectionParams and DeviceFirmware are LEFT JOINed, so a device lacking
                // either still returns one row, with nulls in those tables' columns for
                // GetAdaptorParams to handle.
                DeviceAdaptorParams = dbController.Select<DeviceAdaptorParams>(Firebird ? GatewayQueriesFirebird.GetAdaptorParams : "SELECT [DeviceConnectionParams].*, [DeviceFirmware].*,\r\n                        [DeviceBaseInfo].[ip_address], \r\n                        [DeviceBaseInfo].[serial_number],\r\n                        [DeviceBaseInfo].[model_name],\r\n                        [DeviceBaseInfo].[base_model_name],\r\n                        [Device].[brand_name],\r\n                        [Device].is_local_device_agent,\r\n                        [DeviceFirmware].[system_firmware]\r\n                    FROM [Device] \r\n                        INNER JOIN [DeviceBaseInfo]\r\n                    ON [Device].[device_id] = [DeviceBaseInfo].[device_id]\r\n                        LEFT JOIN [DeviceConnectionParams]\r\n                    ON [Device].[device_id] = [DeviceConnectionParams].[device_id]\r\n                        LEFT JOIN [DeviceFirmware]\r\n                    ON [Device].[device_id] = [DeviceFirmware].[device_id]\r\n                        WHERE [Device].[device_id]=@deviceId",
                    parameters,
                    GatewayConverter.GetAdaptorParams);
            }
            return DeviceAdaptorParams;
        }


        #endregion

        #region Converters
        /// <summary>
        /// Keys are the exact display strings, matched case-sensitively by the default string
        /// comparer. For example, "100-Base(Full)" maps to Ether100BaseFull, while "100-base(full)"
        /// finds nothing. Indexer lookup of an unknown string throws KeyNotFoundException, whereas
        /// TryGetValue returns false.
        /// </summary>
        private static readonly Dictionary<string, EtherModeType> etherModeDict = new Dictionary<string, EtherModeType>()
        {
            {"Auto",EtherModeType.Auto },
            {"10-Base(Half)" ,EtherModeType.Ether10BaseHalf},
            {"10-Base(Full)" ,EtherModeType.Ether10BaseFull},
            {"100-Base(Half)",EtherModeType.Ether100BaseHalf},
            {"100-Base(Full)",EtherModeType.Ether100BaseFull},
            {"1000-BASE-T",EtherModeType.Ether1000}
        };

        
        /// <summary>
        /// Each of the eight listed OptionalFunctionType values maps to the OptionKitType of the
        /// same name. A value not listed has no entry, so an indexer lookup of it throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<OptionalFunctionType, OptionKitType> optionFunctTypeDict = new Dictionary<OptionalFunctionType, OptionKitType>()
        {
             {OptionalFunctionType.OEM,            OptionKitType.OEM},
             {OptionalFunctionType.Security,       OptionKitType.Security},
             {OptionalFunctionType.Utility,        OptionKitType.Utility},
             {OptionalFunctionType.XPS_ADOBEPDL,   OptionKitType.XPS_ADOBEPDL},
             {OptionalFunctionType.PCL_ADOBEPDL,   OptionKitType.PCL_ADOBEPDL},
             {OptionalFunctionType.AFP,            OptionKitType.AFP},
             {OptionalFunctionType.Scan_To_Fax,    OptionKitType.Scan_To_Fax},
             {OptionalFunctionType.IWS,            OptionKitType.IWS}
        };

        /// <summary>
        /// The 29 keys are exact, case-sensitive display names. "Portuguese" and "Portuguese
        /// (Brazil)" are separate keys with no prefix matching, and "Catalonian(Catalan)" has no
        /// space before the parenthesis, so a lookup must use that spelling exactly.
        /// </summary>
        private static readonly Dictionary<string, DisplayLanguage> languageDict = new Dictionary<string, DisplayLanguage>
        {
            { "English",DisplayLanguage.English },
            { "Russian",DisplayLanguage.Russian },
            { "Dutch",DisplayLanguage.Dutch },
            { "French",DisplayLanguage.French },
            { "Spanish",DisplayLanguage.Spanish },
            { "Hungarian",DisplayLanguage.Hungarian },
            { "Italian",DisplayLanguage.Italian },
            { "Danish",DisplayLanguage.Danish },
            { "Swedish",DisplayLanguage.Swedish },
            { "Norwegian",DisplayLanguage.Norwegian },
            { "German",DisplayLanguage.German },
            { "Portuguese (Brazil)",DisplayLanguage.PortugueseBrazil },
            { "Japanese",DisplayLanguage.Japanese },
            { "Romanian",DisplayLanguage.Romanian },
            { "Thai",DisplayLanguage.Thai },
            { "Greek",DisplayLanguage.Greek },
            { "Polish",DisplayLanguage.Polish },
            { "Turkish",DisplayLanguage.Turkish },
            { "Hindi",DisplayLanguage.Hindi },
            { "Portuguese",DisplayLanguage.Portuguese },
            { "Finnish",DisplayLanguage.Finnish },
            { "Lithuanian",DisplayLanguage.Lithuanian },
            { "Czech",DisplayLanguage.Czech },
            { "Korean",DisplayLanguage.Korean },
            { "Simplified Chinese",DisplayLanguage.SimplifiedChinese },
            { "Traditional Chinese",DisplayLanguage.TraditionalChinese },
            { "Arabic",DisplayLanguage.Arabic },
            { "Hebrew",DisplayLanguage.Hebrew },
            { "Catalonian(Catalan)",DisplayLanguage.Catalonian }
        };
        #endregion
    }
}
