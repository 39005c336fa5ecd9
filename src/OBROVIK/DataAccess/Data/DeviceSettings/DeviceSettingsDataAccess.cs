/*
 * Stores and reads per-device settings as one JSON document per device, and looks up settings
 * properties for many devices at once. Regular and advanced settings share the same two private
 * helpers and differ only in the query text taken from the query provider and, on reads, in the
 * row convertor. Each public call opens its own controller from Settings and ConnectionString and
 * disposes it before returning, so no connection is held between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.DeviceSettings.Helpers;
using OBROVIK.DataAccess.Data.DeviceSettings.Query;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.DataAccess.Data.Helpers;
using OBROVIK.DataAccess.DbController.Models;
using DeviceDbParamsHelper = OBROVIK.DataAccess.Data.Device.DbParamsHelper;

namespace OBROVIK.DataAccess.Data.DeviceSettings
{
    public sealed class DeviceSettingsDataAccess : BaseDataAccess, IDeviceSettingsDataAccess
    {
        /// <summary>
        /// Supplies the SQL text for each operation. It is built once in the constructor from
        /// Settings, with MsSqlQueryProvider and FirebirdQueryProvider handed to the factory as the
        /// dialect-specific types.
        /// </summary>
        private readonly QueryProvider _provider;

        public DeviceSettingsDataAccess()
        {
            _provider = DatabaseFactory.CreateQueryProvider<QueryProvider,
                MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        /// <summary>
        /// Saves the regular settings. The provider's insert-or-update query decides whether the
        /// device's row is created or replaced.
        /// </summary>
        public void InsertSettings(string deviceId, DeviceSettingsValues properties)
        {
            InsertSettings(deviceId, _provider.InsertOrUpdateDeviceSettings, properties);
        }

        public void InsertAdvancedSettings(string deviceId, DeviceSettingsValues properties)
        {
            InsertSettings(deviceId, _provider.InsertOrUpdateAdvancedDeviceSettings, properties);
        }

        public DeviceSettingsValues GetSettings(string deviceId)
        {
            return GetSettings(deviceId, _provider.SelectDeviceSettings, DeviceSettingsConvertor.DeviceSettingsValuesFrom);
        }


        /// <summary>
        /// Uses the same read path as GetSettings, but with the advanced-settings query and its own
        /// convertor. It returns null when no JSON text comes back.
        /// </summary>
        public DeviceSettingsValues GetAdvancedSettings(string deviceId)
        {
            return GetSettings(deviceId, _provider.SelectAdvancedDeviceSettings,
                DeviceSettingsConvertor.AdvancedDeviceSettingsValuesFrom);
        }

        /// <summary>
        /// Runs the properties query for all given device ids in one round trip and returns
        /// whatever list the convertor builds. A null array throws from Count before any query is
        /// sent.
        /// </summary>
        public List<DeviceSettingsPropertiesInformation> GetDeviceInformation(string[] deviceIds)
        {
            List<DeviceSettingsPropertiesInformation> deviceInfo;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The helper decides from the database name and the number of ids, at one
                // parameter per id, whether a parameterised query fits. If it does not, the ids
                // are wrapped as objects with an id property and passed to
                // DataAccessUnlimitedHelper for the @deviceIds placeholder; that helper builds the
                // query text itself, and the text runs with no parameter array.
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(dbController.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    var select = DeviceDbParamsHelper.CreateSelectDevicesParams(dbController, deviceIds.ToArray(), _provider.SelectDeviceSettingsProperties);
                    deviceInfo = dbController.Select(select.Query, select.ParametersArray, DeviceSettingsConvertor.DeviceInformationValuesFrom);
                }
                else
                {
                    DataAccessUnlimitedHelper helper = new DataAccessUnlimitedHelper(dbController);
                    var deviceIDsValuesTmp = deviceIds.Select(x => new { id = x });
                    string query = helper.GetSelectUnlimitedQuery(deviceIDsValuesTmp, _provider.SelectDeviceSettingsProperties, new[] { "@deviceIds" });
                    deviceInfo = dbController.Select(query, DeviceSettingsConvertor.DeviceInformationValuesFrom);
                }
            }
            return deviceInfo;
        }

        private void InsertSettings(string deviceId, string query, DeviceSettingsValues properties)
        {
            // The whole values object becomes one JSON string, so every property is written
            // together and there is no per-field update.
            string valuesJson = JsonConvert.SerializeObject(properties);

            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamsHelper.CreateInsertOrUpdateDeviceSettingsDbParams(controller, deviceId, valuesJson);
                controller.ExecuteNonQuery(query, parameters);
            }
        }

        private DeviceSettingsValues GetSettings(string deviceId, string query, Func<IDataReader, string> convertor)
        {
            string valuesJson;
            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(controller, deviceId);

                valuesJson = controller.Select(query, 
                    parameters,
                    convertor);
            }

            // A null, empty or whitespace-only result yields null instead of being handed to the
            // deserialiser.
            if (string.IsNullOrWhiteSpace(valuesJson))
                return null;
                
            return JsonConvert.DeserializeObject<DeviceSettingsValues>(valuesJson);
        }
    }
}
