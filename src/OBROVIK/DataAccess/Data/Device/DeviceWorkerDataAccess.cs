/*
 * Stores what devices report in the database: location and asset number, toner levels with their
 * history and predictions, general consumables, page counters, certificates and the large property
 * set from a device extraction. Each public method opens its own controller from DatabaseFactory
 * with the inherited Settings and ConnectionString. It runs statements from a QueryProvider chosen
 * once in the constructor, using parameter arrays built by DbParamsHelper. The private overloads
 * take the caller's controller, so UpdateGeneralDeviceProperties can run many of them between one
 * BeginTransaction and Commit. Most writes report success as a bool built by AND-ing checks that
 * each statement touched exactly one row, and list-valued data is stored by deleting the device's
 * rows and inserting the new items. A feature-set flag, read on every use, decides whether
 * gateway-only tables and gateway query variants are written.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device.Helpers;
using OBROVIK.DataAccess.Data.Device.Models;
using OBROVIK.DataAccess.Data.Device.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.HyPASApplications;

namespace OBROVIK.DataAccess.Data.Device
{
    /// <summary>
    /// Work with Devices info from DataBase
    /// </summary>
    public class DeviceWorkerDataAccess : BaseDataAccess, IDeviceWorkerDataAccess
    {
        /// <summary>
        /// Holds the SQL texts for the configured database. It is built once per instance in the
        /// constructor and read by every method below.
        /// </summary>
        private readonly QueryProvider _queryProvider;

        /// <summary>
        /// Resolved from the IoC container on first access through the logger property, not when
        /// the instance is built.
        /// </summary>
        protected readonly Lazy<ILogger<DeviceWorkerDataAccess>> lazyLogger = IoC
            .Instance()
            .GetLazy<ILogger<DeviceWorkerDataAccess>>();

        protected ILogger<DeviceWorkerDataAccess> logger => lazyLogger.Value;

        /// <summary>
        /// Supplies the device's adaptor parameters and its upgrading and configuring flags. Like
        /// the other lazy fields, it is resolved from IoC only on first use.
        /// </summary>
        protected readonly Lazy<IDeviceDataAccess> deviceDataAccess = IoC
            .Instance()
            .GetLazy<IDeviceDataAccess>();
        /// <summary>
        /// Receives the document box quota inside the shared controller of
        /// UpdateGeneralDeviceProperties.
        /// </summary>
        protected readonly Lazy<IDocumentBoxDataAccess> DocumentBoxDataAccess = IoC
            .Instance()
            .GetLazy<IDocumentBoxDataAccess>();

        private readonly Lazy<IFeatureStateProvider> _lazyFeatureStateProvider =
            IoC.Instance().GetLazy<IFeatureStateProvider>();

        /// <summary>
        /// Asks the feature state provider again on every read rather than caching the answer.
        /// UpdateGeneralDeviceProperties reads it twice, and InsertOrUpdateDeviceCapabilities reads
        /// it once more.
        /// </summary>
        private bool IsGatewayFeatureSet => _lazyFeatureStateProvider
            .Value.GetFeatureState().FeatureSet == FeatureSet.Gateway;

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceWorkerDataAccess()
        {
            // The factory is given both the MS SQL and the Firebird provider types and picks one
            // by Settings, so the statement texts match the database the controllers connect to.
            _queryProvider = DatabaseFactory
                .CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <inheritdoc />
        public bool UpdateDeviceLocation(string deviceId, string location)
        {
            int effectedRows;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper
                    .CreateUpdateDeviceSysLocationParams(dbController, deviceId, location);
                // Nothing checks first that the device exists, and no transaction is opened.
                effectedRows = dbController.ExecuteNonQuery(_queryProvider.UpdateDeviceSysLocation, parameters);
            }

            // Any count other than exactly one, zero included, is logged and reported as false.
            if (effectedRows != 1)
            {
                logger.LogError("UpdateDeviceLocation effectedRows != 1");
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        public bool UpdateDeviceAssetNumber(string deviceId, string assetNumber)
        {
            int effectedRows;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper
                    .CreateUpdateDeviceAssetNumberParams(dbController, deviceId, assetNumber);
                // Same contract as UpdateDeviceLocation: no existence check, and only a count of
                // exactly one gives true.
                effectedRows = dbController.ExecuteNonQuery(_queryProvider.UpdateDeviceAssetNumber, parameters);
            }

            if (effectedRows != 1)
            {
                logger.LogError("UpdateDeviceAssetNumber effectedRows != 1");
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        public bool UpdateDeviceToners(string deviceId, Toners toners)
        {
            // Rejects an empty id or null toners before any connection is opened.
            if (string.IsNullOrEmpty(deviceId))
            {
                return false;
            }

            if (toners == null)
            {
                return false;
            }

            bool effectedResult = true;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);

                // Confirms that the device row exists. For an unknown id nothing is written and
                // false is returned.
                bool isDeviceIdExist = dbController.Select(_queryProvider.SelectDeviceId,
                    parameters,
                    DeviceConverter.IsExist);

                if (!isDeviceIdExist)
                {
                    return false;
                }

                // Looks up the toner history row for the current UTC day. The result may be null
                // when there is none.
                var paramsOfCountersForToday = DbParamsHelper
                    .CreateCountersForDayParams(dbController, deviceId, DateTime.UtcNow);

                var tonerDataFromDb = dbController
                    .Select(_queryProvider.SelectTonersForDay, paramsOfCountersForToday, DeviceConverter.GetTonerModel);

                logger.LogDebug($"tonersLevel={tonerDataFromDb} added={tonerDataFromDb?.Added}");

                // A new history row is inserted when there is no row, when the stored row was not
                // added today, or when the reported levels differ from it. Otherwise today's row
                // is updated in place. Example: two identical reports on one day leave one row,
                // and a changed level on a third report adds a second row.
                if (tonerDataFromDb is null
                    || !DateTimeHelper.IsToday(tonerDataFromDb.Added)
                    || !TonersComparer.AreEqual(toners, tonerDataFromDb))
                {
                    var insertTonersParams = DbParamsHelper.CreateInsertDeviceTonersParams(dbController, deviceId, toners);
                    int result = dbController.ExecuteNonQuery(_queryProvider.InsertToners, insertTonersParams);
                    effectedResult &= result == 1;
                }
                else
                {
                    // Overwrites today's row, addressed by its Id, with the reported values.
                    var updateValuesOfNotZero = DbParamsHelper.CreateUpdateTonersParams(
                        dbController,
                        tonerDataFromDb.Id,
                        toners);

                    int result = dbController.ExecuteNonQuery(_queryProvider.UpdateToners, updateValuesOfNotZero);
                    effectedResult &= result == 1;
                }

                // The device's current-toner table is updated on every call, whichever branch ran
                // above. It must hit exactly one row for a true result.
                var updateTonersParams = DbParamsHelper.CreateUpdateTonersParams(dbController, deviceId, toners);
                int updateTonersResult = dbController.ExecuteNonQuery(_queryProvider.UpdateDeviceTonersTable,
                    updateTonersParams);
                effectedResult &= updateTonersResult == 1;

                // Prediction rows are written last, and their outcome is not part of the returned
                // value.
                UpdateTonerPredictionTable(dbController, parameters, deviceId, toners);
            }

            return effectedResult;
        }

       

        /// <summary>
        /// Replaces the device's general consumables inside one transaction: it deletes all of
        /// them, then inserts each item in order. It returns false only for an empty id, a null
        /// list or an unknown device. The counts from the delete and the inserts are not checked,
        /// so in every other case the result is true. An empty list leaves the device with no
        /// consumables.
        /// </summary>
        public bool UpdateGeneralConsumables(
            string deviceId, 
            IEnumerable<GeneralConsumable> generalConsumable)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                return false;
            }

            if (generalConsumable == null)
            {
                return false;
            }
            bool effectedResult = true;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);

                bool isDeviceIdExist = dbController.Select(
                    _queryProvider.SelectDeviceId,
                    parameters,
                    DeviceConverter.IsExist);

                if (!isDeviceIdExist)
                {
                    return false;
                }
                // The transaction starts only after the existence check, so an early return never
                // leaves one open. The delete and the inserts are committed together at Commit
                // below.
                dbController.BeginTransaction();
                dbController.ExecuteNonQuery(
                    _queryProvider.DeleteGeneralConsumables,
                    parameters);
                foreach (var newConsumable in generalConsumable)
                {
                    var queryParams =
                        DbParamsHelper.CreateGeneralConsumableDbParams(dbController, deviceId, newConsumable);
                    dbController.ExecuteNonQuery(
                        _queryProvider.InsertGeneralConsumables,
                        queryParams);
                }
                dbController.Commit();
            }

            return effectedResult;
        }

        /// <summary>
        /// Gateway variant of UpdateDeviceToners. Instead of a per-day row it reads the last stored
        /// row for the device: the first report inserts it, and each later report updates that
        /// latest row rather than adding a new one. Stored general consumables are also replaced
        /// when the report carries them.
        /// </summary>
        public bool UpdateTonersGateway(string deviceId, TonersGateway toners)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                return false;
            }

            if (toners == null)
            {
                return false;
            }
            // When all four colour levels are null and the device's brand is JALROVIK without a
            // local device agent, the report is dropped and nothing is written; other brands still
            // go on with null levels.
            if (toners.Black == null &&
                toners.Yellow == null &&
                toners.Magenta == null &&
                toners.Cyan == null)
            {
                // Fetched only when all four levels are null. A null adaptor record or a blank
                // brand name lets the report continue, and a null IsLocalDeviceAgent counts as not
                // local.
                var deviceParams = deviceDataAccess.Value.GetDeviceAdaptorParams(deviceId);
                if (
                    !string.IsNullOrWhiteSpace(deviceParams?.BrandName)
                    && deviceParams.BrandName.ToUpper().Equals("JALROVIK")
                    && deviceParams?.IsLocalDeviceAgent != true)
                {
                    logger.LogDebug("Jalrovik toner levels are empty");
                    return false;
                }
            }
            bool effectedResult = true;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);

                bool isDeviceIdExist = dbController.Select(
                    _queryProvider.SelectDeviceId,
                    parameters,
                    DeviceConverter.IsExist);

                if (!isDeviceIdExist)
                {
                    return false;
                }

                // Unlike the per-day lookup in UpdateDeviceToners, only the device id is bound
                // here, so the query is not limited to today.
                var paramsOfCountersForToday = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);

                var lastToners = dbController
                    .Select(
                        _queryProvider.SelectLastToners, 
                        paramsOfCountersForToday, 
                        DeviceConverter.GetTonerModel);

                logger.LogDebug($"tonersLevel={lastToners} added={lastToners?.Added}");

                if (lastToners is null)
                {
                    logger.LogDebug("Insert toners with new values");
                    var insertTonersParams = DbParamsHelper.CreateInsertTonersGatewayParams(dbController, deviceId, toners, null);
                    int result = dbController.ExecuteNonQuery(_queryProvider.InsertTonersGateway, insertTonersParams);
                    effectedResult &= result == 1;
                }
                else
                {
                    logger.LogDebug("Update toners");
                    // Overwrites the latest stored row, addressed by its Id, with the reported
                    // values.
                    var updateValuesOfNotZero = DbParamsHelper.CreateUpdateTonersGatewayParams(
                        dbController,
                        lastToners.Id,
                        toners);

                    int result = dbController.ExecuteNonQuery(_queryProvider.UpdateTonersGateway, updateValuesOfNotZero);
                    effectedResult &= result == 1;
                }

                // Uses the same current-toner update as UpdateDeviceToners. TonersGateway is
                // accepted here and by UpdateTonerPredictionTable wherever Toners is expected.
                var updateTonersParams = DbParamsHelper.CreateUpdateTonersParams(dbController, deviceId, toners);
                int updateTonersResult = dbController.ExecuteNonQuery(
                    _queryProvider.UpdateDeviceTonersTable,
                    updateTonersParams);
                effectedResult &= updateTonersResult == 1;

                UpdateTonerPredictionTable(dbController, parameters, deviceId, toners);
            }

            // Consumables are written after the controller above is disposed, through
            // UpdateGeneralConsumables with its own controller and transaction. A null list skips
            // this step and leaves the stored consumables untouched.
            if (toners.GeneralConsumables != null)
            {
                effectedResult &= UpdateGeneralConsumables(deviceId, toners.GeneralConsumables);
            }

            return effectedResult;
        }

        /// <summary>
        /// Records toner exchange predictions for a device, using the caller's controller and
        /// device-id parameters. Nothing happens when BlackExchangePredictedDate is null. The
        /// stored predictions go to TonerPredictionInfoHelper, which splits the report into
        /// predictions to insert and existing rows whose time is refreshed. Row counts are not
        /// checked and nothing is returned.
        /// </summary>
        private void UpdateTonerPredictionTable(
            IDbController dbController,
            IDbDataParameter[] deviceIdParams,
            string deviceId,
            Toners toners)
        {
            if (toners.BlackExchangePredictedDate == null)
            {
                return;
            }

            // deviceIdParams comes from the caller and already binds the device id, so it is
            // reused for this select.
            var tonerPredictionsFromDb = dbController.Select(
                _queryProvider.SelectTonerPredictionDevices,
                deviceIdParams,
                DeviceConverter.GetTonerPredictions);

            var tonerPredictionHelper = new TonerPredictionInfoHelper(tonerPredictionsFromDb);
            var newPredictionResult = tonerPredictionHelper.GetNewDeviceTonerPredictionInfos(toners);
            if (newPredictionResult.NewPrediction.Any())
            {
                // Each new prediction is inserted as its own statement.
                foreach (var newPrediction in newPredictionResult.NewPrediction)
                {
                    var insertPredictionParams = DbParamsHelper.CreateInsertTonerPredictionInfo(dbController, deviceId, newPrediction);
                    dbController.ExecuteNonQuery(_queryProvider.AddTonerPredictions, insertPredictionParams);
                }
            }
            if (newPredictionResult.OldToners.Any())
            {
                // The helper returns both the statement text and a parameter array for the given
                // ids, built from the UpdateTonerPredictionsTime template. The query run below
                // therefore comes from updateParams1 and not straight from the query provider.
                var updateParams1 = DbParamsHelper.CreateUpdateTimePredictionInfo(
                    dbController,
                    newPredictionResult.OldToners.Select(t => t.Id),
                    _queryProvider.UpdateTonerPredictionsTime);

                var updateParams = updateParams1.ParametersArray.ToList();
                // The timestamp is bound separately: updateTime is added, with the current UTC
                // time, to a list copy of the helper's parameters, and that list goes into the
                // statement as an array.
                updateParams.Add(dbController.CreateParameter("updateTime", DateTime.UtcNow));

                dbController.ExecuteNonQuery(updateParams1.Query, updateParams.ToArray());
            }
        }

        /// <inheritdoc />
        public bool UpdateGeneralDeviceProperties(string deviceId, GeneralDeviceExtractionProperties properties)
        {
            // Writes the whole property set from one device extraction on a single controller. The
            // existence check runs before the transaction opens. After BeginTransaction every
            // write, the private helpers included, uses this controller until Commit at the end.
            // Each step ANDs its success into the result, so one failed step makes the call return
            // false while later steps still run and are still committed.
            bool effectedResult = true;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);

                bool isDeviceIdExist = dbController.Select(
                    _queryProvider.SelectDeviceId, parameters, DeviceConverter.IsExist);

                if (!isDeviceIdExist)
                {
                    return false;
                }

                // ReadCommitted isolation is requested explicitly, and the transaction spans
                // everything up to Commit.
                dbController.BeginTransaction(global::System.Data.IsolationLevel.ReadCommitted);
                var deviceParams = DbParamsHelper.GetUpdateDeviceTableParameters(dbController, deviceId, properties);

                int effectedCount = dbController.ExecuteNonQuery(_queryProvider.UpdateDeviceTable, deviceParams);
                effectedResult &= effectedCount == 1;

                // Firmware and capabilities are upserts, while option units, media inputs and
                // panel messages are replaced wholesale. PanelMessages must not be null, because
                // that helper iterates it without a check. A null Capability makes the result
                // false.
                effectedResult &= UpdateDeviceFirmware(deviceId, properties.Firmware, dbController);
                effectedResult &= UpdateDeviceOptionUnits(deviceId, properties.Units, dbController);
                effectedResult &= UpdateDeviceMediaInputs(deviceId, properties.MediaInputs, dbController);
                effectedResult &= InsertOrUpdateDeviceCapabilities(deviceId, properties.Capability, dbController);
                effectedResult &= UpdateDevicePanelMessages(
                    deviceId,
                    properties.PanelMessages,
                    dbController);
                // Memory is optional. When it is absent, the stored memory row is left as it is.
                if (properties.Memory != null)
                {
                    var deviceMemoryParams = DbParamsHelper.CreateInsertOrUpdateDeviceMemoryParams(
                        dbController,
                        deviceId,
                        properties.Memory);

                    int deviceMemoryResult = dbController.ExecuteNonQuery(
                        _queryProvider.InsertOrUpdateDeviceMemory,
                        deviceMemoryParams);

                    // Firebird reports -1 for the EXECUTE BLOCK of its upsert; only 0 means nothing was written.
                    effectedResult &= deviceMemoryResult != 0;
                }

                // The reported status is overridden when the device is marked upgrading, which
                // wins over configuring. Otherwise the reported status is stored.
                DeviceStatus deviceStatus = properties.DeviceStatus;
                if (deviceDataAccess.Value.IsUpgrading(deviceId))
                {
                    deviceStatus = DeviceStatus.Upgrading;
                }
                else if (deviceDataAccess.Value.IsConfiguring(deviceId))
                {
                    deviceStatus = DeviceStatus.Configuring;
                }

                // The gateway feature set stores only the status. The other set also stores the
                // registration flag, through a different query.
                if (IsGatewayFeatureSet)
                {
                    var statusParams = DbParamsHelper.CreateUpdateStatusParams(dbController, deviceId, deviceStatus);
                    int effectedRows = dbController.ExecuteNonQuery(_queryProvider.UpdateDeviceStatusQuery, statusParams);
                    effectedResult &= effectedRows == 1;
                }
                else
                {
                    var statusParams = DbParamsHelper.CreateUpdateStatusesParams(
                        dbController, deviceId, deviceStatus, properties.IsRegistered);
                    int effectedRows = dbController.ExecuteNonQuery(
                        _queryProvider.UpdateDeviceStatusesQuery, statusParams);
                    effectedResult &= effectedRows == 1;
                }

                // Base info is written only when Wireless is present. A host name on its own does
                // not trigger the update.
                effectedResult &= UpdateDeviceBaseInfo(
                    deviceId,
                    properties.Wireless,
                    properties.HostName,
                    dbController);

                if (properties.DocumentBoxMaxQuota.HasValue)
                {
                    // Runs on this controller, so it sits inside the same transaction. Its outcome
                    // is not added to the result.
                    DocumentBoxDataAccess.Value.UpdateDeviceInfo(
                        deviceId,
                        properties.DocumentBoxMaxQuota.Value,
                        dbController);
                }

                // These tables are written only under the gateway feature set and are left
                // untouched otherwise. Most of these helpers delete the device's rows first, so an
                // empty or null list clears that table.
                if (IsGatewayFeatureSet)
                {
                    effectedResult &= SaveDeviceNetworkInformation(deviceId, properties.NetworkInfo, dbController);
                    effectedResult &= SaveDeviceFunctionality(deviceId, properties, dbController);
                    effectedResult &= SaveDevicePolicyManagerFunctions(
                        deviceId,
                        properties.SupportedPolicyManagerFunctions,
                        dbController);
                    effectedResult &= SaveDeviceEmulationInfo(deviceId, properties.EmulationInfos, dbController);
                    effectedResult &= SaveDeviceOptionSerialNumber(
                        deviceId,
                        properties.OptionSerialNumberInfo,
                        dbController);
                    effectedResult &= SaveDeviceRemoteMaintenanceFeatures(
                        deviceId,
                        properties.SupportedRemoteMaintenanceFeatures,
                        dbController);
                    effectedResult &= SaveDeviceUsbDevices(deviceId, properties.UsbDevicesInfo, dbController);
                    effectedResult &= SaveDeviceDefaultUnits(deviceId, properties.DefaultUnits, dbController);
                    // These two public overloads repeat the device existence check inside the
                    // transaction before replacing their rows.
                    effectedResult &= UpdateHyPASApplications(deviceId, properties.HyPasApplications, dbController);
                    effectedResult &= UpdateOptionalFunctions(deviceId, properties.OptionalFunctions, dbController);
                }

                // Written under both feature sets. It must touch exactly one row.
                effectedResult &= UpdateTonerInstallPatternInformation(
                    deviceId,
                    properties.TonerInstallPatternInformation,
                    dbController);
                // Commit runs whatever the accumulated result is. A false result rolls nothing
                // back.
                dbController.Commit();
            }

            return effectedResult;
        }

        /// <inheritdoc />
        public bool UpdateDeviceFirmware(string deviceId, DeviceFirmware firmware)
        {
            // Runs the firmware upsert on a fresh controller with no BeginTransaction.
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return UpdateDeviceFirmware(deviceId, firmware, dbController);
            }
        }

        /// <inheritdoc />
        public bool UpdateDeviceOptionUnits(string deviceId, IEnumerable<DeviceOptionUnit> units)
        {
            // Opens a controller for one call of the private overload. There, the delete and the
            // inserts run without a transaction.
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return UpdateDeviceOptionUnits(deviceId, units, dbController);
            }
        }

        /// <inheritdoc />
        public bool UpdateDevicePanelMessages(string deviceId, IEnumerable<string> panelMessages)
        {
            // panelMessages must not be null. The private overload iterates it only after the
            // stored messages are deleted.
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return UpdateDevicePanelMessages(deviceId, panelMessages, dbController);
            }
        }

        /// <inheritdoc />
        public bool UpdateDeviceMediaInputs(string deviceId, IEnumerable<DeviceMediaInput> mediaInputs)
        {
            bool result;
            // Same wrapper pattern for media inputs. A null list clears the stored inputs and
            // returns true.
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = UpdateDeviceMediaInputs(deviceId, mediaInputs, dbController);
            }

            return result;
        }

        /// <summary>
        /// Returns false for a null capability without writing, because the private overload checks
        /// for null first.
        /// </summary>
        public bool InsertOrUpdateDeviceCapabilities(string deviceId, DeviceCapability deviceCapability)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return InsertOrUpdateDeviceCapabilities(deviceId, deviceCapability, dbController);
            }
        }

        /// <inheritdoc />
        public bool InsertOrUpdateAddedTimeDeviceCounters(string deviceId, DeviceCounters counters)
        {
            // Keeps one counters row per UTC day while the values stay the same. A new row is
            // inserted when none exists, when the stored one was added on another day, or when
            // GeneralCountersComparer finds a change. Otherwise that row is updated by Id.
            // Example: counters 100, 100, 120 reported on one day give an insert, an update of
            // that row, then a second insert.
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var paramsOfCountersForToday = DbParamsHelper
                    .CreateCountersForDayParams(dbController, deviceId, DateTime.UtcNow);

                var countersFromDb = dbController.Select(_queryProvider.SelectCountersForDay,
                    paramsOfCountersForToday, DeviceConverter.GetLastCountersWithIdFrom);

                logger.LogDebug($"oldCounters={countersFromDb} added={countersFromDb?.Added}");

                int effectedRows;
                if (countersFromDb is null || !DateTimeHelper.IsToday(countersFromDb.Added)
                                           || !GeneralCountersComparer.AreEqual(counters, countersFromDb))
                {
                    logger.LogDebug("Insert");
                    var insertCountersParams = DbParamsHelper.CreateInsertCountersParams(dbController, deviceId, counters);
                    effectedRows = dbController.ExecuteNonQuery(_queryProvider.InsertCounters, insertCountersParams);
                }
                else
                {
                    logger.LogDebug("Update");
                    var updateCountersParams = DbParamsHelper.CreateUpdateCountersParams(
                        dbController,
                        deviceId,
                        countersFromDb.Id,
                        counters);

                    effectedRows = dbController.ExecuteNonQuery(_queryProvider.UpdateCounters, updateCountersParams);
                }

                // Exactly one affected row counts as success in either branch.
                return effectedRows == 1;
            }
        }

        /// <inheritdoc />
        public bool InsertOrUpdateAddedTimeDeviceCounters(string deviceId, DeviceCountersGateway counters)
        {
            // Gateway counters work with the latest row only. It is looked up by device id with no
            // day filter, inserted when the device has none, and updated by Id otherwise.
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var paramsOfCountersForToday = DbParamsHelper
                    .CreateDeviceIdDbParams(dbController, deviceId);

                var countersFromDb = dbController.Select(
                    _queryProvider.SelectLastCounters,
                    paramsOfCountersForToday,
                    DeviceConverter.GetLastCountersGatewayWithIdFrom);

                logger.LogDebug($"oldCounters={countersFromDb} added={countersFromDb?.Added}");

                int effectedRows;
                if (countersFromDb is null)
                {
                    logger.LogDebug("Insert counters with new values");
                    var insertCountersParams = DbParamsHelper.CreateInsertCountersGatewayParams(dbController, deviceId,
                        counters, null);
                    effectedRows = dbController.ExecuteNonQuery(_queryProvider.InsertCountersGateway, insertCountersParams);
                }
                else
                {
                    logger.LogDebug("Update counters");
                    var updateCountersParams = DbParamsHelper.CreateUpdateCountersGatewayParams(
                        dbController,
                        deviceId,
                        countersFromDb.Id,
                        counters);

                    effectedRows = dbController.ExecuteNonQuery(_queryProvider.UpdateCountersGateway, updateCountersParams);
                }

                return effectedRows == 1;
            }
        }

        /// <inheritdoc />
        public long? GetDeviceLatestTotalPageCount(string deviceId)
        {
            long? result;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
                // The converter's nullable value is passed back unchanged.
                result = dbController.Select(
                    _queryProvider.SelectLastTotalPageCount,
                    parameters,
                    DeviceConverter.GetLastTotalPageCount);
            }

            return result;
        }

        /// <inheritdoc />
        public bool UpdateDeviceCertificates(string deviceId, IEnumerable<DeviceCertificate> certificates)
        {
            // Replaces all certificates of a device without a transaction. After the existence
            // check, every stored certificate is deleted and each given one is inserted. The first
            // insert that does not touch exactly one row stops the loop with false, and earlier
            // inserts stay. An empty list leaves none and returns true. certificates must not be
            // null, because the loop runs after the delete.
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                //Additional check that deviceId exist
                var deviceIdParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);

                bool isDeviceIdExist = dbController.Select(
                    _queryProvider.SelectDeviceId, deviceIdParams, DeviceConverter.IsExist);

                if (!isDeviceIdExist)
                {
                    return false;
                }

                //Deleting all previous values
                dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceCertificates, deviceIdParams);

                foreach (var certificate in certificates)
                {
                    var deviceCertificateParams = DbParamsHelper
                        .CreateInsertCertificateParams(dbController, deviceId, certificate);

                    int effectedCount = dbController.ExecuteNonQuery(
                        _queryProvider.InsertDeviceCertificates, deviceCertificateParams);

                    if (effectedCount != 1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <inheritdoc />
        public bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return UpdateHyPASApplications(deviceId, applications, dbController);
            }
        }

        /// <inheritdoc />
        public bool UpdateOptionalFunctions(string deviceId, IEnumerable<OptionalFunction> optionalFunctions)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return UpdateOptionalFunctions(deviceId, optionalFunctions, dbController);
            }
        }

        /// <inheritdoc />
        public bool UpdateOptionalFunctions(
            string deviceId,
            IEnumerable<OptionalFunction> optionalFunctions,
            IDbController dbController)
        {
            // Works on the caller's controller, so when called from UpdateGeneralDeviceProperties
            // it runs inside that transaction. It returns false for an unknown device before
            // anything is deleted.
            var deviceIdParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            var isDeviceIdExist = dbController.Select(
                _queryProvider.SelectDeviceId, deviceIdParams, DeviceConverter.IsExist);

            if (!isDeviceIdExist)
            {
                return false;
            }

            var deleteParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            // The delete runs even when optionalFunctions is null, so a null list clears the
            // stored functions and returns true.
            dbController.ExecuteNonQuery(_queryProvider.DeleteOptionalFunctions, deleteParams);
            var effectedCount = true;
            if (optionalFunctions != null)
            {
                foreach (OptionalFunction optionalFunction in optionalFunctions)
                {
                    IDbDataParameter[] param = DbParamsHelper.CreateInsertUpdateOptionalFunctionParams(
                        dbController, deviceId, optionalFunction);
                    var currentRowsAffected = dbController.ExecuteNonQuery(
                        _queryProvider.InsertOptionalFunctions,
                        param);

                    // A bad count marks the result false, but the loop keeps inserting the
                    // remaining functions.
                    if (currentRowsAffected != 1)
                    {
                        effectedCount = false;
                    }
                }
            }

            return effectedCount;
        }

        /// <inheritdoc />
        public bool UpdateHyPASApplications(
            string deviceId,
            IEnumerable<HyPASApplication> applications,
            IDbController dbController)
        {
            // Same pattern as UpdateOptionalFunctions: existence check, delete of all application
            // rows for the device, then one insert per application. Whether each insert touched
            // one row is AND-ed into the result, and a null list leaves the table empty with true.
            bool effectedCount = true;
            var deviceIdParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            var isDeviceIdExist = dbController.Select(
                _queryProvider.SelectDeviceId, deviceIdParams, DeviceConverter.IsExist);

            if (!isDeviceIdExist)
            {
                return false;
            }

            var deleteParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeleteHyPASApplications, deleteParams);

            if (applications != null)
            {
                foreach (HyPASApplication hyPASApplication in applications)
                {
                    IDbDataParameter[] param = DbParamsHelper.CreateInsertUpdateHyPASParams(
                        dbController,
                        deviceId,
                        hyPASApplication);
                    var currentRowsAffected = dbController.ExecuteNonQuery(
                        _queryProvider.InsertHyPASApplications,
                        param);

                    effectedCount &= currentRowsAffected == 1;
                }
            }

            return effectedCount;
        }

        /// <summary>
        /// A single upsert whose success means exactly one affected row. The memory and capability
        /// upserts accept any non-zero count instead.
        /// </summary>
        private bool UpdateDeviceFirmware(string deviceId, DeviceFirmware firmware, IDbController dbController)
        {
            var deviceFirmwareParams = DbParamsHelper.CreateUpdateOrInsertFirmwareParams(
                dbController, deviceId, firmware);

            int effectedCount = dbController.ExecuteNonQuery(
                _queryProvider.InsertOrUpdateDeviceFirmware, deviceFirmwareParams);

            return effectedCount == 1;
        }

        /// <summary>
        /// The delete runs first regardless of input, so null or empty units leave none stored and
        /// return true. A failed insert makes the result false but does not stop the loop.
        /// </summary>
        private bool UpdateDeviceOptionUnits(string deviceId, IEnumerable<DeviceOptionUnit> units, IDbController dbController)
        {
            bool effectedResult = true;

            // Remove any existing option units for the device
            var deleteParam = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeleteOptionUnits, deleteParam);

            if (units != null)
            {
                foreach (DeviceOptionUnit deviceOption in units)
                {
                    IDbDataParameter[] deviceOptionUnitParams = DbParamsHelper
                        .CreateDeviceOptionUnitParams(dbController, deviceId, deviceOption);
                    var effectedCount2 = dbController.ExecuteNonQuery(
                        _queryProvider.InserOptionUnitTemplate,
                        deviceOptionUnitParams);

                    effectedResult &= effectedCount2 == 1;
                }
            }
            
            return effectedResult;
        }

        /// <summary>
        /// Replaces panel messages the same way, but without a null check: a null panelMessages
        /// throws after the delete has run.
        /// </summary>
        private bool UpdateDevicePanelMessages(
            string deviceId,
            IEnumerable<string> panelMessages,
            IDbController dbController)
        {
            bool effectedResult = true;

            var deleteOldPanelMessages = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeletePanelMessages, deleteOldPanelMessages);

            foreach (var panelMessage in panelMessages)
            {
                var panelMessageParams = DbParamsHelper.CreateInsertPanelMessageParams(
                    dbController, deviceId, panelMessage);

                var effectedCount = dbController.ExecuteNonQuery(
                    _queryProvider.InsertPanelMessage,
                    panelMessageParams);
                effectedResult &= effectedCount == 1;
            }

            return effectedResult;
        }

        /// <summary>
        /// Same delete-then-insert pattern for media inputs, tolerating a null list.
        /// </summary>
        private bool UpdateDeviceMediaInputs(string deviceId, IEnumerable<DeviceMediaInput> mediaInputs, IDbController dbController)
        {
            bool effectedResult = true;

            // Remove any existing media inputs for the device
            var deleteParam = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeleteMediaInputs, deleteParam);

            if (mediaInputs != null)
            {
                foreach (DeviceMediaInput deviceMediaInput in mediaInputs)
                {
                    IDbDataParameter[] deviceOptionUnitParams = DbParamsHelper
                        .CreateDeviceMediaInputParams(dbController, deviceId, deviceMediaInput);
                    var effectedCount2 = dbController.ExecuteNonQuery(
                        _queryProvider.InserMediaInputTemplate,
                        deviceOptionUnitParams);

                    effectedResult &= effectedCount2 == 1;
                }
            }

            return effectedResult;
        }

        private bool UpdateTonerInstallPatternInformation(
            string deviceId, DeviceTonerPattern tonerPattern, IDbController dbController)
        {
            // tonerPattern goes to the parameter helper with no null check here. The update must
            // touch exactly one row.
            var arrayOfParams = DbParamsHelper.CreateUpdateTonerInstallPatternInformationParameters(
                dbController, deviceId, tonerPattern);

            var effectedCount = dbController.ExecuteNonQuery(
                _queryProvider.UpdateTonerInstallPatternInformation, arrayOfParams);

            return effectedCount == 1;
        }

        private bool InsertOrUpdateDeviceCapabilities(string deviceId, DeviceCapability deviceCapability, IDbController dbController)
        {
            // A null capability returns false and runs nothing.
            if (deviceCapability != null)
            {
                var arrayOfParams = DbParamsHelper.CreateInsertOrUpdateDeviceCapabilityParams(
                    dbController, deviceId, deviceCapability);
                // The gateway feature set uses its own upsert query for capabilities. Firebird reports -1
                // for the EXECUTE BLOCK of either; only 0 means nothing was written.
                return dbController.ExecuteNonQuery(
                    IsGatewayFeatureSet ? 
                        _queryProvider.InserOrUpdateDeviceCapabilitiesGateway : 
                        _queryProvider.InserOrUpdateDeviceCapabilities, 
                    arrayOfParams) != 0;
            }

            return false;
        }

        private bool UpdateDeviceBaseInfo(
            string deviceId,
            DeviceWirelessProperties wirelessProperties,
            string hostName,
            IDbController dbController)
        {
            bool effectedResult = true;
            // Returns true without writing when wirelessProperties is null. hostName is stored
            // only together with wireless properties.
            if (wirelessProperties != null)
            {
                var updateSystemLocationParams = DbParamsHelper.CreateDeviceBaseInfoParams(
                    dbController,
                    deviceId,
                    wirelessProperties,
                    hostName);

                var effectedCount = dbController.ExecuteNonQuery(
                    _queryProvider.UpdateDeviceBaseInfo, updateSystemLocationParams);
                effectedResult &= effectedCount == 1;
            }

            return effectedResult;
        }

        private bool SaveDeviceNetworkInformation(string deviceId, NetworkInfo deviceNetworkInfo, IDbController dbController)
        {
            // Null network info returns true and leaves the WiFi client rows untouched, unlike the
            // list helpers below, which always delete.
            if (deviceNetworkInfo == null)
            {
                return true;
            }
            var result = true;

            // Upserts the device's network row, which must touch exactly one row. The WiFi client
            // list is then replaced.
            var networkInfoParams = DbParamsHelper
                .CreateDeviceNetworkInfoDbParams(dbController, deviceId, deviceNetworkInfo);

            var effectedCount = dbController.ExecuteNonQuery(_queryProvider.InsertOrUpdateDeviceNetworkInformation,
                networkInfoParams);
            result &= effectedCount == 1;

            var deleteParam = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);

            // Remove any existing WiFi clients for the device
            dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceWiFiClients, deleteParam);
            // A null WiFiInfo, null Clients or an empty list leaves the device with no clients
            // after the delete above.
            if (deviceNetworkInfo.WiFiInfo?.Clients != null && deviceNetworkInfo.WiFiInfo.Clients.Count > 0)
            {
                foreach (WiFiClient wiFiClient in deviceNetworkInfo.WiFiInfo.Clients)
                {
                    IDbDataParameter[] deviceOptionUnitParams = DbParamsHelper
                        .CreateDeviceWiFiClientDbParams(dbController, deviceId, wiFiClient);
                    var effectedCount2 = dbController.ExecuteNonQuery(_queryProvider.InsertDeviceWiFiClient,
                        deviceOptionUnitParams);
                    result &= effectedCount2 == 1;
                }
            }
            
            return result;
        }

        private bool SaveDeviceFunctionality(string deviceId, GeneralDeviceExtractionProperties properties, IDbController dbController)
        {
            // Builds the functionality row from the whole property set rather than from one
            // sub-object. A null set returns true.
            if (properties == null)
            {
                return true;
            }

            var functionalityParams = DbParamsHelper.CreateDeviceFunctionalityDbParams(dbController, deviceId, properties);

            var effectedCount = dbController.ExecuteNonQuery(
                _queryProvider.InsertOrUpdateDeviceFunctionality, functionalityParams);
            return effectedCount == 1;
        }

        private bool SaveDevicePolicyManagerFunctions(string deviceId, List<int> policyManagerFunctions, IDbController dbController)
        {
            var deleteParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            // The delete comes before the null-or-empty check, so such input clears the stored
            // functions and returns true. The Save helpers below follow the same shape.
            dbController.ExecuteNonQuery(_queryProvider.DeleteDevicePolicyManagerFunctions, deleteParams);
            if (policyManagerFunctions == null || policyManagerFunctions.Count < 1)
            {
                return true;
            }
            var result = true;
            foreach (var policyManagerFunction in policyManagerFunctions)
            {
                var insertParams = DbParamsHelper.CreateDevicePolicyManagerFunctionDbParams(
                    dbController,
                    deviceId,
                    policyManagerFunction);

                var effectedCount = dbController.ExecuteNonQuery(
                    _queryProvider.InsertDevicePolicyManagerFunction, insertParams);
                result &= effectedCount == 1;
            }

            return result;
        }

        /// <summary>
        /// Emulation entries are replaced the same way. Each insert must touch one row, and a
        /// failure does not stop the loop.
        /// </summary>
        private bool SaveDeviceEmulationInfo(string deviceId, List<EmulationInfo> emulationInfo, IDbController dbController)
        {
            var deleteParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceEmulationInfo, deleteParams);
            if (emulationInfo == null || emulationInfo.Count < 1)
            {
                return true;
            }
            var result = true;
            foreach (var emulation in emulationInfo)
            {
                var insertParams = DbParamsHelper.CreateDeviceEmulationInfoDbParams(dbController, deviceId, emulation);
                var effectedCount = dbController.ExecuteNonQuery(
                    _queryProvider.InsertDeviceEmulationInfo, insertParams);
                result &= effectedCount == 1;
            }

            return result;
        }

        /// <summary>
        /// Option serial numbers follow the same delete-then-insert rule and result.
        /// </summary>
        private bool SaveDeviceOptionSerialNumber(string deviceId, List<OptionSnInfo> optionSnInfo, IDbController dbController)
        {
            var deleteParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceOptionSerialNumbers, deleteParams);
            if (optionSnInfo == null || optionSnInfo.Count < 1)
            {
                return true;
            }
            var result = true;
            foreach (var option in optionSnInfo)
            {
                var insertParams =
                    DbParamsHelper.CreateDeviceOptionSerialNumberDbParams(dbController, deviceId, option);
                var effectedCount = dbController.ExecuteNonQuery(
                    _queryProvider.InsertDeviceOptionSerialNumber, insertParams);
                result &= effectedCount == 1;
            }

            return result;
        }

        /// <summary>
        /// Remote maintenance features are plain integers, with one insert per list value,
        /// duplicates included.
        /// </summary>
        private bool SaveDeviceRemoteMaintenanceFeatures(string deviceId, List<int> remoteMaintenanceFeatures, IDbController dbController)
        {
            var deleteParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceRemoteMaintenanceFeatures, deleteParams);
            if (remoteMaintenanceFeatures == null || remoteMaintenanceFeatures.Count < 1)
            {
                return true;
            }
            var result = true;
            foreach (var remoteMaintenanceFeature in remoteMaintenanceFeatures)
            {
                var insertParams = DbParamsHelper.CreateDeviceRemoteMaintenanceFeatureDbParams(
                    dbController,
                    deviceId,
                    remoteMaintenanceFeature);

                var effectedCount = dbController.ExecuteNonQuery(
                    _queryProvider.InsertDeviceRemoteMaintenanceFeature, insertParams);
                result &= effectedCount == 1;
            }

            return result;
        }

        /// <summary>
        /// USB devices are also plain integers. An empty list leaves none stored and returns true.
        /// </summary>
        private bool SaveDeviceUsbDevices(string deviceId, List<int> deviceUsbDevices, IDbController dbController)
        {
            var deleteParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceUsbDevices, deleteParams);
            if (deviceUsbDevices == null || deviceUsbDevices.Count < 1)
            {
                return true;
            }
            var result = true;
            foreach (var deviceUsbDevice in deviceUsbDevices)
            {
                var insertParams = DbParamsHelper.CreateDeviceUsbDevicesDbParams(dbController, deviceId, deviceUsbDevice);
                var effectedCount = dbController.ExecuteNonQuery(
                    _queryProvider.InsertDeviceUsbDevices, insertParams);
                result &= effectedCount == 1;
            }

            return result;
        }

        /// <summary>
        /// Default units are the last helper in the gateway-only block of
        /// UpdateGeneralDeviceProperties. They follow the same delete-then-insert rule and result.
        /// </summary>
        private bool SaveDeviceDefaultUnits(string deviceId, List<DefaultUnit> deviceDefaultUnits, IDbController dbController)
        {
            var deleteParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
            dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceDefaultUnits, deleteParams);
            if (deviceDefaultUnits == null || deviceDefaultUnits.Count < 1)
            {
                return true;
            }

            var result = true;
            foreach (var defaultUnit in deviceDefaultUnits)
            {
                var insertParams = DbParamsHelper.CreateDeviceDefaultUnitDbParams(dbController, deviceId, defaultUnit);
                var effectedCount = dbController.ExecuteNonQuery(_queryProvider.InsertDeviceDefaultUnit, insertParams);
                result &= effectedCount == 1;
            }

            return result;
        }
    }
}
