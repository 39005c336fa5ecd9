/*
 * Reads and writes device records: status, connection settings, consumables, counters,
 * certificates, tags, activation data and the paged device list. Each public method opens its own
 * database controller from Settings and ConnectionString and builds parameters through the
 * DbParamsHelper family. It then runs SQL from the shared _queryProvider, maps the rows through a
 * DeviceConverter or DeviceWorkerConverter delegate, and disposes the controller when its using
 * block ends. Methods that take many ids choose between binding each id as a parameter and loading
 * the ids into an intermediate table, depending on BaseUnlimitedHelper's count check. List pages
 * are built as SQL text from a constraint clause, an optional search clause, a column list and an
 * ORDER BY, whose @filterN names must match the parameters built separately. Gateway behaviour,
 * meaning the device limit and the offline log, is decided on each call from the feature state
 * provider.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device.Helpers;
using OBROVIK.DataAccess.Data.Device.Query;
using OBROVIK.DataAccess.Data.Helpers;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Device.Filtter;
using OBROVIK.Utility.DomainModel.Device.OptionalFunctions;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.RequestModels;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.DataAccess.Data.Device
{
    /// <summary>
    /// Responsible for CRUD operations with 'DEVICES' table in database.
    /// </summary>
    public class DeviceDataAccess : BaseDataAccess, IDeviceDataAccess
    {
        #region Data Fields

        /// <summary>
        /// Resolved from the IoC container only on first access through the logger property, not
        /// when the object is constructed. Every log call in this class goes through that property.
        /// </summary>
        protected readonly Lazy<ILogger<DeviceDataAccess>> lazyLogger = 
            IoC.Instance().GetLazy<ILogger<DeviceDataAccess>>();

        /// <summary>
        /// Resolved lazily like the logger. It is used only by InsertOrUpdate, which hands its own
        /// controller to UpdateDeviceInfo so that the document box write joins the device
        /// transaction.
        /// </summary>
        protected readonly Lazy<IDocumentBoxDataAccess> DocumentBoxDataAccess =
            IoC.Instance().GetLazy<IDocumentBoxDataAccess>();

        /// <summary>
        /// Device Data Access Logger
        /// </summary>
        protected ILogger<DeviceDataAccess> logger => lazyLogger.Value;

        /// <summary>
        /// Static, so the gateway device limit check is shared by all instances in the process.
        /// </summary>
        private static readonly object _gwInsertDeviceLocker = new object();

        /// <summary>
        /// Holds the fixed SQL text used by every method. It is assigned once in the constructor,
        /// so all calls on one instance use the same dialect for the life of the object.
        /// </summary>
        private readonly QueryProvider _queryProvider;

        /// <summary>
        /// Lazy so the provider is resolved on first use. The _isFeatureGateway property below
        /// queries it again on every read.
        /// </summary>
        private readonly Lazy<IFeatureStateProvider> _lazyFeatureStateProvider =
            IoC.Instance().GetLazy<IFeatureStateProvider>();

        /// <summary>
        /// Read on every access, so a feature-set change takes effect without recreating this
        /// object.
        /// </summary>
        private bool _isFeatureGateway =>
            _lazyFeatureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.Gateway;

        #endregion

        #region Constructors

        /// <summary>
        /// base() runs before this body, so whatever BaseDataAccess sets up is in place when
        /// Settings is read here to pick the query set.
        /// </summary>
        public DeviceDataAccess() : base()
        {
            // Chooses the SQL Server or Firebird query set according to the database settings.
            _queryProvider = OBROVIK.DataAccess.DbController.DatabaseFactory
                .CreateQueryProvider<QueryProvider, MsSqlQueryProvider,
                    FirebirdQueryProvider>(Settings);
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public int GetDeviceCountWithPollingActivity()
        {
            // Starts at zero, but the Select below always overwrites it, so an exception from the
            // query propagates rather than returning zero.
            var result = 0;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The query takes no parameters. An empty array is passed only because this Select
                // overload expects a parameter array.
                var parameters = Array.Empty<IDbDataParameter>();

                result = uow.Select(_queryProvider.SelectDeviceCountWithPollingActivity,
                              parameters,
                              DeviceConverter.Integer);
            }

            return result;
        }

        public IEnumerable<OptionalFunction> GetOptionalFunctions(string deviceId)
        {
            // Replaced by the Select result below. The empty list is returned only if the
            // assignment is never reached, and in that case an exception is already propagating.
            IEnumerable<OptionalFunction> result = new List<OptionalFunction>();

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                result = uow.Select(_queryProvider.SelectOptionalFunctionsByDeviceId,
                            parameters,
                            DeviceConverter.OptionalFunctionsFrom);
            }

            return result;
        }

        /// <inheritdoc />
        public IEnumerable<OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds)
        {
            // deviceIds is enumerated more than once (Count, then ToArray or Select), so a lazily
            // built sequence is evaluated again each time. The caller keeps the sequence stable
            // between those calls.
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Small id lists are bound as parameters. Larger ones go through an intermediate
                // table so the database's parameter limit is not exceeded.
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // The helper returns a pair of rewritten query text and parameter array. The
                    // list placeholder depends on how many ids there are, so the pair's Query is
                    // run rather than the provider's raw text.
                    var param = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(), _queryProvider.SelectOptionalFunctionsForMultipleDevices);
                    return uow.Select(param.Query,
                        param.ParametersArray,
                        DeviceConverter.OptionalFunctionsFrom);
                }

                var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                // Each id becomes one row of the intermediate string table. The ids then travel as
                // table data rather than as bound parameters, which removes the parameter-count
                // limit.
                var intermediateDeviceIds = deviceIds.Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                // The string array names the placeholders in the provider query that the helper
                // replaces with a read from the intermediate table. The name must match the
                // placeholder used by the parameterised path.
                var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                    _queryProvider.SelectOptionalFunctionsForMultipleDevices,
                    new string[] { "@deviceIds" });
                // No parameter array is passed, because every id already sits in the intermediate
                // table referenced by the rewritten query.
                return uow.Select(query, DeviceConverter.OptionalFunctionsFrom);
            }
        }

        public IEnumerable<ActivationInfo> GetOptionalFunctionsActivationInfo(IEnumerable<string> deviceIds,
            IEnumerable<OptionalFunctionType> types)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The query is passed by ref because the helper both creates the parameters and
                // rewrites the text to fit them. The text returned through ref is the one
                // executed, not the provider's original.
                var query = _queryProvider.SelectOptionalFunctionsActivationInfo;
                var parameters = DbParamsHelper.CreateSelectOptionalFunctionsActivationInfoParams(
                    uow,
                    deviceIds.ToArray(),
                    types, ref query);

                // Unlike most multi-id reads in this class, this one has only the parameterised
                // path, with no intermediate-table branch.
                return uow.Select(query,
                             parameters,
                             DeviceWorkerConverter.GetOptionFunctionActivationInfo);
            }
        }

        public void InsertOrUpdateOptionalFunctionsActivationInfo(string deviceId, List<ActivationInfo> model)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // One statement runs per activation entry, with no transaction around the loop.
                // Entries written before a failing one stay written, and an empty model sends no
                // statement at all.
                foreach (var item in model)
                {
                    // Only the type and the key or product id of each entry are bound, along with
                    // the device id. Other members of ActivationInfo are not written here.
                    var parameters = DbParamsHelper.CreateUpdateOptionalFunctionActivationInfoParams(uow, deviceId,
                        item.Type, item.KeyOrProductId);

                    uow.ExecuteNonQuery(_queryProvider.InsertOrUpdateOptionFucntionActivationInfo, parameters);
                }
            }
        }

        /// <summary>
        /// Gets information about toners level for the device with the specified ID.
        /// </summary>
        /// <param name="deviceId"> The device identifier.</param>
        /// <returns>Consumables</returns>
        public Utility.DomainModel.Device.Toners GetLastDeviceToners(string deviceId)
        {
            Utility.DomainModel.Device.Toners toners = null;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // The same parameter array built above is reused for the prediction query, so both
                // reads are keyed by the same device id.
                toners = uow.Select(_queryProvider.SelectLastToners, parameters, DeviceConverter.GetToners);
                if (toners != null)
                {
                    // Predictions are read only when a toner row exists. The prediction result is
                    // dereferenced without a null check.
                    var prediction = uow.Select(_queryProvider.SelectPredictionToners, parameters,
                        DeviceConverter.SelectPredictionToners);
                    // Only the four predicted exchange days are copied from the prediction row.
                    // Every other toner value comes from the SelectLastToners read above.
                    toners.BlackExchangePredictedDay = prediction.BlackExchangePredictedDay;
                    toners.CyanExchangePredictedDay = prediction.CyanExchangePredictedDay;
                    toners.MagentaExchangePredictedDay = prediction.MagentaExchangePredictedDay;
                    toners.YellowExchangePredictedDay = prediction.YellowExchangePredictedDay;
                }

            }

            return toners;
        }

        public DeviceProperties GetDeviceProperties(string deviceId)
        {
            DeviceProperties deviceProperties = null;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // The base info query decides existence. If it yields null, none of the follow-up
                // queries run and the method returns null.
                deviceProperties = uow.Select(_queryProvider.SelectDeviceBaseInfo, parameters, DeviceConverter.DeviceFrom);
                if (deviceProperties != null)
                {
                    // The latest toner row is merged field by field into BaseInfo.Toners. When
                    // there is no toner row, BaseInfo keeps whatever toner values DeviceFrom
                    // produced.
                    var toners = uow.Select(_queryProvider.SelectLastToners, parameters, DeviceConverter.GetToners);
                    if (toners != null)
                    {
                        deviceProperties.BaseInfo.Toners.Added = toners.Added;
                        deviceProperties.BaseInfo.Toners.Black = toners.Black;
                        deviceProperties.BaseInfo.Toners.Magenta = toners.Magenta;
                        deviceProperties.BaseInfo.Toners.Yellow = toners.Yellow;
                        deviceProperties.BaseInfo.Toners.Cyan = toners.Cyan;
                    }

                    // Units, media inputs, tags and panel messages each come from a separate query
                    // on the same open connection, all bound with the same device-id parameters.
                    deviceProperties.Units = uow.Select(_queryProvider.SelectDeviceOptionUnits,
                        parameters, DeviceConverter.GetDeviceUnits);
                    deviceProperties.MediaInputs = uow.Select(_queryProvider.SelectDeviceMediaInputs,
                        parameters, DeviceConverter.GetMediaInputs);
                    deviceProperties.Tags = uow.Select(_queryProvider.SelectDeviceTags, parameters, DeviceConverter.GetTags);
                    deviceProperties.PanelMessages = uow.Select(_queryProvider.SelectPanelMessages, parameters, DeviceConverter.GetPanelMessages);
                    
                }
            }

            return deviceProperties;
        }

        public DeviceTonerStatus GetDeviceTonerStatus(string deviceId)
        {
            DeviceTonerStatus tonerStatus = null;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // A single query yields the toner status. Like the other single-id reads, the
                // converter's result is returned unchanged, null included.
                tonerStatus = uow.Select(_queryProvider.SelectTonerStatus, parameters,
                    DeviceConverter.DeviceTonerStatus);
            }
            
            return tonerStatus;
        }

        public DeviceFirmware GetDeviceFirmwares(string deviceId)
        {
            DeviceFirmware deviceFirmwares = null;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);

                // Firmware details come from their own query, separate from the base info that
                // GetDeviceProperties reads.
                deviceFirmwares = uow.Select(_queryProvider.SelectDeviceFirmwares, parameters,
                    DeviceConverter.GetDeviceFirmware);
            }

            return deviceFirmwares;
        }

        public DeviceCapability GetDeviceCapabilities(string deviceId)
        {
            DeviceCapability capabilities = null;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);

                // Capabilities are read by device id alone, with no existence check first.
                capabilities = uow.Select(_queryProvider.SelectDeviceCapabilities, parameters,
                    DeviceConverter.GetDeviceCapability);
            }

            return capabilities;
        }

        /// <summary>
        /// Gets device id by its ip address.
        /// </summary>
        /// <param name="ipAddresses">The device's Ip address.</param>
        /// <returns>Enumerable of device id.</returns>
        public IEnumerable<string> GetDeviceIds(List<string> ipAddresses, bool includeDeletedDevices = false)
        {
            IEnumerable<string> deviceIds;
            // The caller picks whether deleted devices count. The default limits the match to
            // available devices, and UpdateStatusByIpAddress depends on that default.
            var ipAddressQuery = includeDeletedDevices
                ? _queryProvider.GetDeviceIdsByIpAddresses
                : _queryProvider.GetAvailableDeviceIdsByIpAddresses;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // ipAddresses is a List, so Count is its property and the list is not enumerated
                // again. The check decides whether one parameter per address fits the database
                // limit.
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), ipAddresses.Count))
                {
                    // The helper expands the address list in the chosen query and returns the
                    // rewritten text with its parameters.
                    var parameters = DbParamsHelper.CreateGetDeviceIdByIpAddress(uow, ipAddresses.ToArray(), ipAddressQuery);
                    deviceIds = uow.Select(parameters.Query, parameters.ParametersArray, DeviceConverter.GetDeviceIds);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateIPAddresses = ipAddresses
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateIPAddresses,
                        ipAddressQuery, new string[] { "@ipAddresses" });

                    // In the intermediate-table path the addresses are table rows, so the query
                    // runs without any bound parameters.
                    deviceIds = uow.Select(query, DeviceConverter.GetDeviceIds);
                }
            }

            return deviceIds;
        }

        public IEnumerable<DateTime> GetDeviceDiscoveredOnDates(List<string> ipAddresses)
        {
            // Holds discovery dates rather than ids. The converter yields DateTime values, one per
            // matching row.
            IEnumerable<DateTime> deviceIds = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Each IP takes two parameters in this query, so the parameter limit check counts
                // double.
                int _dbParamsPerDevice = 2; 
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), ipAddresses.Count, _dbParamsPerDevice))
                {
                    // Uses the same address-parameter helper as GetDeviceIds, but against the
                    // query that reads the discovery time of available devices.
                    var parameters = DbParamsHelper.CreateGetDeviceIdByIpAddress(uow, ipAddresses.ToArray(), _queryProvider.GetAvailableDiscoveredOnTimeByIpAddresses);
                    deviceIds = uow.Select(parameters.Query, parameters.ParametersArray, DeviceConverter.GetDeviceDiscoveredOnTime);
                }
                else
                {
                    // In this path each address is stored once as a table row, so the
                    // two-per-address count from the check above does not apply here.
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateIPAddresses = ipAddresses
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateIPAddresses,
                        _queryProvider.GetAvailableDiscoveredOnTimeByIpAddresses, new string[] { "@ipAddresses" });

                    deviceIds = uow.Select(query, DeviceConverter.GetDeviceDiscoveredOnTime);
                }
            }

            return deviceIds;
        }

        public IEnumerable<string> GetDeviceDiscoveredAfterTime(IEnumerable<string> deviceIds, DateTime discoveredOn)
        {
            // Null or empty input returns an empty list without touching the database.
            if(deviceIds == null || !deviceIds.Any())
            {
                logger.LogDebug("GetDeviceDiscoveredAfterTime deviceIds is null or empty");
                return new List<string>();
            }

            IEnumerable<string> deviceIdList = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // Binds both the id list and the discoveredOn cut-off. The helper returns the
                    // query rewritten for the id count.
                    var parameters = DbParamsHelper.CreateGetDeviceDiscoveredAfterTime(uow, deviceIds.ToArray(), discoveredOn, _queryProvider.GetAvailableDiscoveredOnTimeByIds);
                    deviceIdList = uow.Select(parameters.Query, parameters.ParametersArray, DeviceConverter.GetDeviceIds);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    IEnumerable<IntermediateStringTable.StringTable> intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    // The cut-off still has to be bound here, because the intermediate table
                    // carries only the ids and not the time.
                    var discoveredOnParam = DbParamsHelper.CreateDiscoveredOn(uow, discoveredOn);
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.GetAvailableDiscoveredOnTimeByIds, new string[] { "@deviceIds" });

                    // In the unlimited path the ids go into the intermediate table, and only
                    // discoveredOn is bound as a parameter.
                    deviceIdList = uow.Select(query, discoveredOnParam, DeviceConverter.GetDeviceIds);
                }
            }

            return deviceIdList;
        }
        public int GetPreviouslyDiscoveredDevicesCount(DateTime taskStartTime)
        {
            int discoveredDeviceCount = 0;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads the discovery date of every device, with no filter in the query.
                var dates = uow.Select(_queryProvider.SelectAllDevicesDiscoveredOnDates, DeviceConverter.GetDeviceDiscoveredOnTime);
                // All discovery dates are loaded and filtered in memory, so cost grows with the
                // number of devices.
                discoveredDeviceCount = dates.Where(ddate => ddate < taskStartTime).Count();
            }

            return discoveredDeviceCount;
        }

        /// <summary>
        /// Gets counters for the device with the specified ID.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns></returns>
        public DeviceCounters GetDeviceCounters(string deviceId)
        {
            DeviceCounters counters = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Reads only the most recent counter row for the device through
                // SelectLastCounters.
                counters = uow.Select(_queryProvider.SelectLastCounters, parameters, DeviceConverter.GetCountersFrom);
            }

            return counters;
        }

        public DeviceCountersGateway GetDeviceCountersGateway(string deviceId)
        {
            DeviceCountersGateway counters = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Uses the same SelectLastCounters query as GetDeviceCounters. Only the converter
                // differs, and it produces the gateway shape of the same row.
                counters = uow.Select(_queryProvider.SelectLastCounters, parameters, DeviceConverter.GetCountersGatewayFrom);
            }

            return counters;
        }

        public List<DeviceCounters> GetDeviceCountersHistory(string deviceId, DataRange range)
        {
            List<DeviceCounters> models = null;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // AllAvailableData binds only the device id and reads every stored counter row,
                // with no time bound.
                if (range == DataRange.AllAvailableData)
                {
                    var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                    models = uow.Select(_queryProvider.SelectCounters, parameters, DeviceConverter.GetAllCountersFrom);
                }
                else
                {
                    // Other ranges bind the period through the same helper that toner history
                    // uses, so counter and toner histories for one range are cut at the same
                    // point.
                    var parameters = DbParamsHelper.CreateTonersSpecificPeriodParams(uow, deviceId, range);
                    models = uow.Select(_queryProvider.SelectHistoryCountersBySpecificPeriod, parameters,
                        DeviceConverter.GetAllCountersFrom);
                }
            }

            return models;
        }

        public List<DeviceCounters> GetDeviceCountersTotalHistory(string deviceId)
        {
            List<DeviceCounters> models = null;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The total history always covers the last six months, whatever range other
                // callers use.
                var parameters = DbParamsHelper.CreateTonersSpecificPeriodParams(uow, deviceId, DataRange.Past6Months);
                // This reuses the period helper but a dedicated six-month query and a converter
                // for totals, so its rows differ in shape from the other history.
                models = uow.Select(_queryProvider.SelectHistoryCounters6Month, parameters, DeviceConverter.GetTotalHistoryCountersFrom);
            }

            return models;
        }

        public IEnumerable<DeviceCertificate> GetDeviceCertificates(string deviceId)
        {
            IEnumerable<DeviceCertificate> models = null;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Certificates come back as a list. Enrolled-certificate expiry data for list
                // views is read separately by SelectEnrolledCertificates.
                models = uow.Select(_queryProvider.SelectDeviceCertificates, parameters, DeviceConverter.GetCertificatesListFrom);
            }

            return models;
        }

        /// <summary>
        /// Update the device status in the corresponding Database table.
        /// </summary>
        /// <param name="ipAddress">The ip address of device, whow status should be updated.</param>
        /// <param name="deviceStatus">The new status of device.</param>
        /// <returns>Returns true if operation was completed successfully, otherwise returns false.</returns>
        public bool UpdateStatusByIpAddress(string ipAddress, DeviceStatus deviceStatus)
        {
            var affectedRows = 0;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateUpdateStatusByIpAddress(uow, ipAddress, deviceStatus);
                // The status update runs on its own, with no transaction. The row count it returns
                // decides the result reported below.
                affectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceStatusByIpAddressQuery, parameters);
                // For gateway offline-manual status, offline-log entries are written per device id
                // found for this IP. Each one uses its own connection, outside this update.
                if (_isFeatureGateway && deviceStatus == DeviceStatus.OfflineManually)
                {
                    var devicesId = new List<string>();
                    devicesId.Add(ipAddress);
                    // GetDeviceIds is called with includeDeletedDevices left false, so deleted
                    // devices at this address get no offline-log entry. Each call opens a further
                    // connection while this one is still open.
                    foreach (var deviceId in GetDeviceIds(devicesId))
                    {
                        // InsertDeviceOfflineLog catches and logs its own exceptions, so a failed
                        // log write does not stop the loop or change the result.
                        InsertDeviceOfflineLog(deviceId, OfflineReason.Other);
                    }
                }
            }

            // Zero rows means no device matched the address. This is the only case that returns
            // false.
            if (affectedRows == 0)
            {
                logger.SecureLogWarning(
                    $"{nameof(UpdateStatusByIpAddress)}(): Unable to set status [{deviceStatus}] for device with IP = {ipAddress:secure}");
                return false;
            }

            // Exactly one row counts as success. More than one row is logged as an error but still
            // reported true.
            if (affectedRows == 1)
            {
                // Success is written at warning level, not debug, so every status change made by
                // address shows in the log.
                logger.SecureLogWarning(
                    $"{nameof(UpdateStatusByIpAddress)}(): Set status [{deviceStatus}] for device with IP = {ipAddress:secure}");
                return true;
            }

            logger.SecureLogError(
                $"{nameof(UpdateStatusByIpAddress)}(): Unexpected behavior during changing status [{deviceStatus}] for device with IP = {ipAddress:secure}: affectedRows = {affectedRows}");

            return true;
        }

        /// <summary>
        /// Update the device management status in the corresponding Database table.
        /// </summary>
        /// <param name="deviceId">The device id, whow status should be updated.</param>
        /// <param name="status">The new status of the device management.</param>
        public void UpdateDeviceManagementStatus(string deviceId, bool status)
        {
            var effectedRows = 0;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateUpdateDeviceManagementStatusParams(uow, deviceId, status);
                // The method returns nothing, so the outcome below is visible only in the log:
                // zero rows gives a warning, one row gives a warning, and more gives an error.
                effectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceManagementStatus, parameters);
            }
            if (effectedRows == 0)
            {
                // The device id is hashed through LogProtector before it is logged, as in the
                // other branches.
                logger.LogWarning($"{nameof(UpdateDeviceManagementStatus)}(): " +
                    $"Unable to set registration to dordalix status [{status}] " +
                    $"for device = {LogProtector.Hash(deviceId)}");
            }
            else if (effectedRows == 1)
            {
                logger.LogWarning($"{nameof(UpdateDeviceManagementStatus)}(): " +
                    $"Set registration to dordalix status [{status}] " +
                    $"for device = {LogProtector.Hash(deviceId)}");
            }
            else
            {
                logger.LogError($"{nameof(UpdateDeviceManagementStatus)}(): " +
                    $"Unexpected behavior during changing registration to dordalix status [{status}] " +
                    $"for device = {LogProtector.Hash(deviceId)}: " +
                    $"affectedRows = {effectedRows}");
            }
        }

        /// <summary>
        /// Update device description.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="description">The description to update.</param>
        /// <returns>True if updated successfully or false otherwise.</returns>
        public bool UpdateDeviceDescription(string deviceId, string description)
        {
            var effectedRows = 0;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateUpdateDescriptionParams(uow, deviceId, description);
                // Exactly one updated row counts as success. Zero rows (unknown id) and several
                // rows both return false.
                effectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceDescription, parameters);
            }

            if (effectedRows != 1)
            {
                logger.LogError("UpdateDeviceDescription effectedRows != 1");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update the device connection params in the corresponding Database table.
        /// </summary>
        /// <param name="deviceId">The device id, whow connection params should be updated.</param>
        /// <param name="connectionParams"> The new device connection params.</param>
        /// <returns>Returns true if operation was completed successfully, otherwise returns false.</returns>
        public bool UpdateDeviceConnectionParams(
            string deviceId,
            DeviceConnectionParams connectionParams)
        {
            var effectedRows = 0;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateUpdateConnSettParams(uow, deviceId, connectionParams);
                // The same single-row rule as the description update applies. The query writes the
                // full connection settings built from connectionParams.
                effectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateConnSettings, parameters);
            }

            if (effectedRows != 1)
            {
                logger.LogError("UpdateDeviceConnectionParams effectedRows != 1");
                return false;
            }

            return true;
        }

        public void UpdateDeviceConnectionParameters(
            IEnumerable<string> deviceIds,
            DeviceConnectionParams connectionParams)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // All devices are updated in one transaction. Rows that match nothing are not
                // detected.
                uow.BeginTransaction();

                foreach (var id in deviceIds)
                {
                    // Parameters are rebuilt for each id from the same connectionParams, so every
                    // listed device gets identical settings.
                    var parameters = DbParamsHelper.CreateUpdateConnSettParams(uow, id, connectionParams);
                    uow.ExecuteNonQuery(_queryProvider.UpdateConnSettings, parameters);
                }

                // Commit is reached only if every statement ran. An exception leaves the loop
                // before this line with nothing committed. An empty id list commits an empty
                // transaction.
                uow.Commit();
            }
        }

        public bool UpdateCredentials(string deviceId, string login, string pass)
        {
            var effectedRows = 0;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The login and password go through an overload of the connection-settings helper
                // and are written by the dedicated credentials query.
                var parameters = DbParamsHelper.CreateUpdateConnSettParams(uow, deviceId, login, pass);
                effectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateCredentials, parameters);
            }

            // As with the other single-device updates, anything other than exactly one affected
            // row returns false and logs an error.
            if (effectedRows != 1)
            {
                logger.LogError("UpdateCredentials effectedRows != 1");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the device connection params by it id.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>Returns device connection params.</returns>
        public DeviceConnectionParams GetDeviceConnectionParams(string deviceId)
        {
            DeviceConnectionParams connectionParams = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Returns the converter's result unchanged, so an unknown id yields whatever
                // DeviceConnectionSettingsFrom gives for no rows.
                connectionParams = uow.Select(_queryProvider.SelectDeviceConnectionParams, parameters,
                    DeviceConverter.DeviceConnectionSettingsFrom);
            }

            return connectionParams;
        }

        public Dictionary<string, DeviceConnectionParams> GetAllDevicesConnectionParams()
        {
            Dictionary<string, DeviceConnectionParams> result;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads the connection settings of all devices in one query, with no parameters.
                // The converter builds the dictionary from the rows.
                result = uow.Select(_queryProvider.SelectAllDevicesConnectionParams,
                                    DeviceConverter.RetrieveManyDeviceConnectionSettings);
            }

            return result;
        }

        /// <summary>
        /// Updates device tags.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="tags">Tags to set.</param>
        /// <returns>True if success.</returns>
        public bool UpdateDeviceTags(string deviceId, IEnumerable<string> tags)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                uow.BeginTransaction();

                var emptyTagsParameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // The delete runs inside the transaction, so if the insert below fails, the old
                // tags are not lost once the transaction is discarded.
                uow.ExecuteNonQuery(_queryProvider.DeleteDeviceTags, emptyTagsParameters);

                // Existing tags are always deleted first. An empty list leaves the device with no
                // tags.
                if (tags.Any())
                {
                    // All tags are stored as one JSON string through a single insert, not as one
                    // row per tag.
                    var serializedTags = JsonHelpers.Serialize(tags);

                    var tagParameters = DbParamsHelper.CreateDeviceTagDbParams(uow, deviceId, serializedTags);
                    uow.ExecuteNonQuery(_queryProvider.InsertDeviceTagsTemplate, tagParameters);
                }

                uow.Commit();
                // Every completed path returns true. Failures surface only as exceptions from the
                // statements or the commit.
                return true;
            }
        }

        /// <summary>
        /// Determines whether device with specified id already exists in the database.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>if device exists</returns>
        public bool IsDeviceExist(string deviceId)
        {
            bool result;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // The existence check is the SelectDeviceId query mapped through IsExist.
                // InsertOrUpdate uses the same pair.
                result = uow.Select(_queryProvider.SelectDeviceId, parameters, DeviceConverter.IsExist);
            }

            return result;
        }

        /// <summary>
        /// Determines whether devices with specified ids already exist in the database.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>True, if all the devices exist in the database.</returns>
        public bool IsDeviceExist(IEnumerable<string> deviceIds)
        {
            // Example: requesting {a, b, a} when only a exists finds {a}. The set difference is
            // then {b}, so the result is false.
            IEnumerable<string> existedDeviceIds = new List<string>();
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // The parameterised path and the intermediate-table path run the same
                    // SelectDeviceIds query. Only the way the ids reach it differs.
                    var param = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(), _queryProvider.SelectDeviceIds);
                    existedDeviceIds = uow.Select(param.Query,
                        param.ParametersArray,
                        DeviceConverter.DeviceIdsFrom);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.SelectDeviceIds, new string[] { "@deviceIds" });
                    existedDeviceIds = uow.Select(query, DeviceConverter.DeviceIdsFrom);
                }
            }

            // True when every requested id was found. Duplicates in the input do not matter, and
            // an empty input gives true.
            return !deviceIds.Except(existedDeviceIds).Any();
        }

        /// <summary>
        /// Inserts or updates the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        public void InsertOrUpdate(DeviceModel device)
        {
            OperationStatusInfo info;
            // The status is discarded, so a caller of this overload cannot tell a refused gateway
            // insert from a successful write.
            InsertOrUpdate(device, out info);
        }

        /// <summary>
        /// Saving device info in  database
        /// </summary>
        /// <param name="device">Info about device</param>
        /// <param name="errorOperationResult">Operation status</param>
        /// <returns>Returns true if operation was completed successfully, otherwise returns false.</returns>
        public bool InsertOrUpdate(DeviceModel device, out OperationStatusInfo errorOperationResult)
        {
            // Checks whether the row exists and builds all parameters before the transaction
            // opens. The read happens outside the transaction, so a concurrent insert of the same
            // id is not excluded.
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The device-id parameters built here serve only the existence check. The insert
                // or update uses its own parameter set.
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, device.DeviceId);
                var deviceExist = uow.Select(_queryProvider.SelectDeviceId, parameters, DeviceConverter.IsExist);
                // The same base-info parameter set serves both the insert and the update query, so
                // both statements must use the same parameter names.
                var parametersForInsert =
                    DbParamsHelper.CreateInsertOrUpdateDeviceBaseInfoQueryParams(uow, device);
                var parametersForUpdateConnection =
                        DbParamsHelper.CreateUpdateConnSettParams(uow, device.DeviceId, device.ConnParams);
                // ReadCommitted is requested explicitly, unlike the other transactions in this
                // class, which call BeginTransaction with no isolation level.
                uow.BeginTransaction(IsolationLevel.ReadCommitted);
                if (deviceExist)
                {
                    // Gateway installations update through a separate query. The choice is re-read
                    // from the feature state for this call.
                    var query = _isFeatureGateway
                        ? _queryProvider.UpdateDeviceGatewayQuery
                        : _queryProvider.UpdateDeviceQuery;
                    uow.ExecuteNonQuery(query, parametersForInsert);
                    logger.SecureLogDebug(
                        $"{nameof(InsertOrUpdate)}(): Updated device with ID = {device.DeviceId:hash}, IP = {device.IpAddress:secure}");
                }
                else
                {
                    if (_isFeatureGateway)
                    {
                        // The static lock serializes gateway inserts within this process, so the
                        // limit check and the insert cannot interleave between threads. Other
                        // processes are not covered.
                        lock (_gwInsertDeviceLocker)
                        {
                            // The limit is counted on the same controller, inside the open
                            // transaction. A count of 10000 or more refuses the insert.
                            if (IsGwDiscoveredDevicesLimitReached(uow))
                            {
                                logger.SecureLogWarning(
                                $"{nameof(InsertOrUpdate)}(): Adding new device with ID = {device.DeviceId:hash} (IP = {device.IpAddress:secure}) failed: limit of discovered devices has been reached");

                                errorOperationResult = OperationStatusInfo.DiscoveredDevicesLimitReached;
                                // Returns from inside the using block without Commit, so the
                                // transaction opened above is discarded with the controller.
                                return false;
                            }
                            // This insert runs while the lock is still held, so the next thread's
                            // count sees this row only if the database shows uncommitted rows to
                            // that count.
                            uow.ExecuteNonQuery(_queryProvider.InsertDeviceGatewayQuery, parametersForInsert);
                        }
                    }
                    else
                    {
                        uow.ExecuteNonQuery(_queryProvider.InsertDeviceQuery, parametersForInsert);
                    }


                    logger.SecureLogDebug(
                        $"{nameof(InsertOrUpdate)}(): Added device with ID = {device.DeviceId:hash}, IP = {device.IpAddress:secure}");
                    // Connection settings are inserted only for new devices. Existing devices keep
                    // their stored connection settings here.
                    uow.ExecuteNonQuery(_queryProvider.InsertConnSettings, parametersForUpdateConnection);
                }

                // Firmware is written for new and existing devices alike, after the device row,
                // inside the same transaction.
                var paramsForFirmware = DbParamsHelper.CreateUpdateOrInsertFirmwareParams(
                    uow, device.DeviceId, device.Firmware);
                uow.ExecuteNonQuery(_queryProvider.InsertOrUpdateDeviceFirmware, paramsForFirmware);

                // Document box data is written through the same controller, so it commits or fails
                // together with the device row.
                DocumentBoxDataAccess.Value.UpdateDeviceInfo(device.DeviceId, device.DocumentBoxMaxQuota, uow);

                uow.Commit();
            }

            // An out parameter must be assigned on every return path. The refused-insert path sets
            // its own value before returning false.
            errorOperationResult = OperationStatusInfo.Empty;
            return true;
        }

        public List<Toners> GetTonerHistory(string deviceId, DataRange range)
        {
            List<Toners> tonersList;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Mirrors GetDeviceCountersHistory: AllAvailableData reads the full toner history,
                // and any other range binds a period.
                if (range == DataRange.AllAvailableData)
                {
                    var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                    tonersList = uow.Select(_queryProvider.SelectHistoryTonersQuery, parameters,
                        DeviceConverter.GetTonersHistory);
                }
                else
                {
                    var parameters = DbParamsHelper.CreateTonersSpecificPeriodParams(uow, deviceId, range);
                    tonersList = uow.Select(_queryProvider.SelectHistoryTonerBySpecificPeriod, parameters,
                        DeviceConverter.GetTonersHistory);
                }
            }

            return tonersList;
        }

        public IEnumerable<string> GetDeviceIdsForView(ViewModel view)
        {
            string query;
            IEnumerable<IDbDataParameter> viewParams;
            
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Only dynamic views carry bound filter parameters. Other view types produce a
                // constraint with no parameters.
                if (view.ViewType == ViewType.Dynamic)
                {
                    // Dynamic views join the full FROM part that their filter columns need. Static
                    // views need only the "Device" table.
                    query =  
                        "SELECT \"d\".\"device_id\" " + _queryProvider.FromTablesQueryPart + " " + CreateConstraintQuery(view);
                    // A null device id asks the helper for the view's filter parameters only, with
                    // no @deviceId parameter, since this query does not filter by a single device.
                    viewParams = DeviceDbParamsHelper.CreateDynamicViewParams(uow
                        , (view as DynamicViewModel).Constraint.Filters, null);
                    return uow.Select(query, viewParams.ToArray(), DeviceConverter.GetDeviceIds);
                }
                else
                {
                    // The static query selects from "Device" aliased d. Any join or subquery that
                    // the constraint adds is written against that alias.
                    var dbQuery = "SELECT \"d\".\"device_id\" FROM \"Device\" AS \"d\" " + CreateConstraintQuery(view);
                    return uow.Select(dbQuery, DeviceConverter.GetDeviceIds);
                }
            }
        }

        public bool IsDynamicViewContainsDevice(
            DynamicViewModel view,
            string deviceId,
            IDbController dbController)
        {
            // All three arguments are checked before any SQL is built. A blank device id is
            // reported as a null argument too.
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                throw new ArgumentNullException(nameof(deviceId));
            }
            if (dbController == null)
            {
                throw new ArgumentNullException(nameof(dbController));
            }

            // The device id is bound after the view's @filterN parameters on the same query.
            var constraintPart = CreateConstraintQuery(view);
            // Example: a constraint "WHERE (x)" gives "... WHERE (x) AND
            // "d"."device_id"=@deviceId". An empty constraint gives "... WHERE
            // "d"."device_id"=@deviceId".
            var query = "SELECT \"d\".\"device_id\" " + _queryProvider.FromTablesQueryPart + " " + constraintPart
                        + (constraintPart.Length > 0 ? " AND " : " WHERE ") + "\"d\".\"device_id\"=@deviceId";

            // Passing the device id makes the helper add @deviceId alongside the view's filter
            // parameters, matching the placeholder appended above.
            var viewParams = DeviceDbParamsHelper.CreateDynamicViewParams(
                dbController,
                view.Constraint.Filters,
                deviceId);
            // Runs on the caller's controller, which this method does not dispose. Any returned
            // row means the view contains the device.
            return dbController
                .Select(query, viewParams, DeviceConverter.GetDeviceIds)
                .Any();
        }

        public IEnumerable<DeviceRow> GetDevicesForView(ViewModel view, IEnumerable<string> dbColumnNames)
        {
            // The SQL is built before any connection opens, so a bad view or column list fails
            // without touching the database.
            var constraintsPart = CreateConstraintQuery(view);

            var query = CreateQuery(dbColumnNames, constraintsPart);

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IEnumerable<DeviceRow> rows;
                if (view.ViewType == ViewType.Dynamic)
                {
                    var viewParams = DeviceDbParamsHelper.CreateDynamicViewParams(
                        uow,
                        (view as DynamicViewModel).Constraint.Filters,
                        null);
                    // Each row keeps only the requested columns, which the converter reads by
                    // their database names.
                    rows = uow.Select(query, viewParams, reader => DeviceConverter.GetAllDevicesForViewPage(reader, dbColumnNames));
                }
                else
                {
                    rows = uow.Select(query, reader => DeviceConverter.GetAllDevicesForViewPage(reader, dbColumnNames));
                }
                // The certificate step enumerates rows twice and writes JSON into the row objects.
                // The values stick only if rows yields the same objects on every enumeration.
                SelectEnrolledCertificates(uow, rows);
                return rows;
            }
        }

        public IEnumerable<DeviceRow> GetDevicesColumns(IEnumerable<string> devices, IEnumerable<string> dbColumnNames)
        {
            // The query uses the "@deviceIds" placeholder, which CreateListParams or the unlimited
            // helper replaces.
            var constraintsPart = "WHERE \"d\".\"device_id\" IN (@deviceIds)";
            var query = CreateQuery(dbColumnNames, constraintsPart);

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IEnumerable<DeviceRow> rows;
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), devices.Count()))
                {
                    // CreateListParams expands the single @deviceIds placeholder into one
                    // parameter per id and returns the rewritten query.
                    var param = BaseDbParamsHelper.CreateListParams(uow, devices.ToArray(), "@deviceIds", query);
                    rows = uow.Select(param.Query,
                        param.ParametersArray,
                        reader => DeviceConverter.GetAllDevicesForViewPage(reader, dbColumnNames));
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = devices
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    // The same composed query, placeholder included, is handed to the
                    // intermediate-table helper, which replaces @deviceIds with a read from the
                    // table.
                    var queryUnlimited = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        query, new string[] { "@deviceIds" });

                    rows = uow.Select(queryUnlimited,
                        reader => DeviceConverter.GetAllDevicesForViewPage(reader, dbColumnNames));
                }

                SelectEnrolledCertificates(uow, rows);
                return rows;
            }
        }
        /// <summary>
        ///  Select device Ids of devices in Device_DELETED table
        /// </summary>
        /// <param name="dbColumnNames">List of database column names</param>
        /// <returns></returns>
        public IEnumerable<DeviceRow> GetDeletedDevices(IEnumerable<string> dbColumnNames)
        {
            // The constraint is whatever CreateConstraintQuery gives for a
            // DeletedDevicesViewModel, so it follows that model's ViewType.
            var constraintsPart = CreateConstraintQuery(new DeletedDevicesViewModel());

            var reqColumns = AddQueryColumns(dbColumnNames);
            // Only DeviceBaseInfo, aliased d, is in the FROM clause. Requested columns must exist
            // there or in whatever the constraint joins.
            var query = @"SELECT ""d"".""device_id"", " + reqColumns + @" FROM ""DeviceBaseInfo"" as ""d"" " + constraintsPart;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var rows = uow.Select(query,
                    reader => DeviceConverter.GetAllDevicesForViewPage(reader, dbColumnNames));
                SelectEnrolledCertificates(uow, rows);
                return rows;
            }
        }

        public DevicePage GetDevicesForView(
            ViewModel view,
            IEnumerable<string> dbColumnNames,
            GetDevicesRequest request,
            string userLanguage)
        {
            // The order matters. The view constraint comes first, then search is appended to it,
            // then the page query is built around the combined clause. The count query later
            // reuses the same combined clause.
            var constraintsPart = CreateConstraintQuery(view);
            // AppendSearchQuery expands request.SearchExpression in place. The filter list taken
            // from that expression below therefore matches the SQL it generated.
            var constraintsQuery = AppendSearchQuery(constraintsPart, request.SearchExpression, userLanguage, SearchColumnTypesExtensions.GetDescriptiveSearchColumns());
            var query = CreateQuery(dbColumnNames, request, constraintsQuery, userLanguage);

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var stopwatch = Stopwatch.StartNew();

                // Stays null when there is no search expression. A static view then passes null as
                // its parameter array.
                IDbDataParameter[] filterParameters = default;
                if (request.SearchExpression != null)
                {
                    var filters = SearchHelper<SearchColumnTypes>.GetFilterList(request.SearchExpression);
                    // One parameter is built per search filter. Their names come from the same
                    // numbering that GenerateSearchQuery used inside AppendSearchQuery.
                    filterParameters = DeviceDbParamsHelper.CreateSearchParameters(uow, filters);
                }

                // For static views only the search parameters are bound. Dynamic views put view
                // parameters first, then the search ones.
                var parameters = filterParameters;
                if (view.ViewType == ViewType.Dynamic)
                {
                    var viewParams = DeviceDbParamsHelper.CreateDynamicViewParams(
                        uow,
                        (view as DynamicViewModel).Constraint.Filters,
                        null)
                        .ToList();
                    // A dynamic view with no search runs with its view parameters alone.
                    if (filterParameters != null)
                    {
                        viewParams.AddRange(filterParameters);
                    }
                    parameters = viewParams.ToArray();
                }

                // The converter produces a page object holding the rows. TotalNumber is filled in
                // separately below.
                var devices = uow.Select(query, parameters,
                    reader => DeviceConverter.GetDevicesForViewPage(reader, dbColumnNames));
                // Certificates are filled in after the page rows are read, using a second query on
                // the same controller.
                SelectEnrolledCertificates(uow, devices.Rows);

                // The total is counted with the same constraints and parameters, but without
                // paging, so the UI knows the full size.
                var totalQuery = CreateCountQuery(constraintsQuery);
                // The same parameter array is bound again, because the count query contains the
                // same placeholders as the page query.
                devices.TotalNumber = uow.Select(totalQuery, parameters, DeviceConverter.GetTotalDeviceCount);

                stopwatch.Stop();
                // Only calls slower than about one second are logged.
                if (stopwatch.ElapsedMilliseconds > 999)
                {
                    logger.LogDebug($"[SLOW] GetDevicesForView has been completed for {stopwatch.ElapsedMilliseconds} ms");
                }

                return devices;
            }
        }

        private void SelectEnrolledCertificates(
            IDbController dbController,
            IEnumerable<DeviceRow> rows)
        {
            // Only the first row is inspected, so an empty row set costs no query.
            var first = rows.FirstOrDefault();
            // Only the first row is checked for the column, so every row is assumed to have the
            // same property set. With no rows, nothing is queried.
            if (first == null || !first.Properties.ContainsKey(ColumnsTypes.EnrolledCertificates))
            {
                return;
            }

            // DeviceRow stores each property as an object with a Value, so the JSON is written
            // into that Value rather than replacing the entry.
            SelectEnrolledCertificates(
                dbController,
                rows,
                row => row.DeviceId,
                (row, json) => row.Properties[ColumnsTypes.EnrolledCertificates].Value = json);
        }

        private void SelectEnrolledCertificates(
            IDbController dbController,
            IEnumerable<DevicePropertyRow> rows,
            IEnumerable<ColumnsTypes> columns)
        {
            // Certificate data is fetched only when the caller asked for that column.
            if (!columns.Contains(ColumnsTypes.EnrolledCertificates))
            {
                return;
            }

            // DevicePropertyRow stores plain values, so the JSON string replaces the dictionary
            // entry directly. The column list, not the row contents, decides whether to query.
            SelectEnrolledCertificates(
                dbController,
                rows,
                row => row.DeviceId,
                (row, json) => row.Properties[ColumnsTypes.EnrolledCertificates] = json);
        }

        /// <summary>
        /// Holds one row of the certificate query. The reader maps columns 0, 1 and 2, in that
        /// order, to id, expiry and number, so the provider query must select them in that order.
        /// </summary>
        private class EnrolledCertificateRow
        {
            public string DeviceId { get; set; }
            public DateTime ExpirationDate { get; set; }
            public string Number { get; set; }
        }

        /// <summary>
        /// The lower-case property names become the JSON keys "slot" and "expire", because Json.NET
        /// serialises property names as written.
        /// </summary>
        private class EnrolledCertificateSlot
        {
            public int slot { get; set; }
            public string expire { get; set; }
        }

        /// <summary>
        /// Serialises as {"certificates":[...]}, the shape stored in the EnrolledCertificates
        /// column of each row.
        /// </summary>
        private class EnrolledCertificatesColumn
        {
            public List<EnrolledCertificateSlot> certificates { get; set; }
        }

        /// <summary>
        /// getDeviceId and setCertList let one routine serve both row types. The first reads each
        /// row's id, and the second stores the finished JSON back into the row.
        /// </summary>
        private void SelectEnrolledCertificates<TRow>(
            IDbController dbController,
            IEnumerable<TRow> rows,
            Func<TRow, string> getDeviceId,
            Action<TRow, string> setCertList)
        {
            // Example: three rows give names @d0, @d1 and @d2, joined as "@d0,@d1,@d2" into the IN
            // list of the certificate query.
            var parameterNames = new List<string>();
            var parameters = new List<IDbDataParameter>();
            foreach (var row in rows)
            {
                // Parameter names are positional (@d0, @d1, ...), one per row, and are joined into
                // the IN list of the certificate query.
                var pname = "@d" + parameterNames.Count.ToString();
                parameterNames.Add(pname);
                parameters.Add(dbController.CreateParameter(pname, getDeviceId(row)));
            }

            if (parameterNames.Count == 0)
            {
                return;
            }

            // SelectMultiple returns every certificate row for the listed devices. A device may
            // contribute several rows, one per certificate.
            var dbres = dbController.SelectMultiple(
                _queryProvider.SelectEnrolledCertificatesExpires(string.Join(",", parameterNames)),
                parameters.ToArray(),
                reader => new EnrolledCertificateRow
                {
                    DeviceId = reader.GetString(0),
                    ExpirationDate = reader.GetDateTime(1),
                    Number = reader.GetString(2)
                });

            // Groups certificates by lower-cased device id, so a device with two certificates ends
            // with a two-item list.
            var deviceIdToCertList = new Dictionary<string, List<EnrolledCertificateSlot>>();
            foreach (var cert in dbres)
            {
                // Device ids are compared in lower case on both sides, so case differences between
                // tables still match.
                var deviceId = cert.DeviceId.ToLowerInvariant();
                List<EnrolledCertificateSlot> certList;
                if (!deviceIdToCertList.TryGetValue(deviceId, out certList))
                {
                    deviceIdToCertList[deviceId] = certList = new List<EnrolledCertificateSlot>();
                }

                // A certificate number of the form "x_N" gives slot N. Any other form, or a
                // non-numeric tail, defaults to slot 1. For example "cert_3" gives slot 3, and
                // "cert" gives 1.
                var segments = cert.Number.Split('_');
                int slot;
                certList.Add(new EnrolledCertificateSlot
                {
                    slot = segments.Length == 2 && int.TryParse(segments[1], out slot) ? slot : 1,
                    expire = cert.ExpirationDate.ToString("u")
                });
            }

            // Rows with no certificate still get a JSON object with an empty list, never null.
            var defaultJson = JsonConvert.SerializeObject(
                new EnrolledCertificatesColumn { certificates = new List<EnrolledCertificateSlot>() });
            foreach (var row in rows)
            {
                List<EnrolledCertificateSlot> certList;
                // When the id has no entry, TryGetValue leaves certList null, which selects the
                // shared empty-list JSON below.
                deviceIdToCertList.TryGetValue(getDeviceId(row).ToLowerInvariant(), out certList);
                var json = certList == null
                    ? defaultJson
                    : JsonConvert.SerializeObject(new EnrolledCertificatesColumn { certificates = certList });

                // Each row gets its own JSON, with certificates in the order the query returned
                // them.
                setCertList(row, json);
            }
        }

        public DevicePage GetDeletedDevices(
            IEnumerable<string> dbColumnNames,
            GetDevicesRequest request,
            string userLanguage)
        {
            var constraintsPart = CreateConstraintQuery(new DeletedDevicesViewModel());
            // The deleted-device view uses its own set of descriptive columns when the search
            // expression is expanded.
            var constraintsQuery = AppendSearchQuery(constraintsPart, request.SearchExpression, userLanguage, SearchColumnTypesExtensions.DescriptiveColumnsForDeletedDeviceView);
            var query = CreateDeletedDevicesQuery(dbColumnNames, request, constraintsQuery, userLanguage);

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Deleted devices have no dynamic-view filters, so only search parameters can
                // exist. Without a search this stays null.
                IDbDataParameter[] searchParameters = null;
                if (request.SearchExpression != null)
                {
                    var filters = SearchHelper<SearchColumnTypes>.GetFilterList(request.SearchExpression);
                    searchParameters = DeviceDbParamsHelper.CreateSearchParameters(uow, filters);
                }

                var devices = uow.Select(query, searchParameters,
                    reader => DeviceConverter.GetDevicesForViewPage(reader, dbColumnNames));

                // The count reads DeviceBaseInfo with the same combined constraint, so it matches
                // the filtered deleted list rather than all devices.
                var totalQuery = CreateDeletedDevicesCountQuery(constraintsQuery);
                var deletedDevice = uow.Select(totalQuery, searchParameters, DeviceConverter.GetTotalDeviceCount);
                devices.TotalNumber = deletedDevice;

                return devices;
            }
        }

        /// <inheritdoc />
        public IEnumerable<PropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<string> propertyColumns)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The constraint names @device0..@deviceN-1. It has no intermediate-table
                // fallback, so every id becomes a parameter.
                var constraint = CreateDevicesConstraint(deviceIds);

                var query = CreateQuery(propertyColumns, constraint);

                // These parameters must be created in the same order and with the same names as
                // the placeholders in the constraint built above.
                var parameters = DeviceDbParamsHelper.CreateDevicesParams(uow, deviceIds);

                // The converter reads only the requested property columns from each row.
                return uow.Select(query, parameters, reader => DeviceConverter.GetProperties(reader, propertyColumns));
            }
        }

        /// <inheritdoc />
        public IEnumerable<DevicePropertyRow> GetDeviceProperties(
            IEnumerable<string> deviceIds,
            IEnumerable<ColumnsTypes> columns)
        {
            // Columns missing from Map throw KeyNotFoundException here.
            var dbColumnNames = columns.Select(column => ColumnIdToDbNameConverter.Map[column]);
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var constraint = CreateDevicesConstraint(deviceIds);

                var query = CreateQuery(dbColumnNames, constraint);

                var parameters = DeviceDbParamsHelper.CreateDevicesParams(uow, deviceIds);
                
                // The converter receives the database column names, derived from columns in the
                // same order, to pick values from each row.
                var result = uow.Select(query, parameters, reader => DeviceConverter.ConvertDeviceRowWithSpecificColumns(reader, dbColumnNames));
                // Certificate JSON is filled in only when EnrolledCertificates is among the
                // requested columns. Other requests skip the extra query.
                SelectEnrolledCertificates(uow, result, columns);
                return result;
            }
        }

        /// <inheritdoc />
        public DeviceBaseInfo GetDeviceBaseInfo(string deviceId)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Build query; Execute query
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Uses the same SelectDeviceBaseInfo query as GetDeviceProperties, but maps only
                // the base info, with no follow-up queries.
                return uow.Select(_queryProvider.SelectDeviceBaseInfo, parameters, DeviceConverter.DeviceBaseInfoFrom);
            }
        }

        /// <inheritdoc />
        public List<DeviceBaseInfoLight> GetDeviceBaseInfoLight(string[] deviceIds)
        {
            var retVal = new List<DeviceBaseInfoLight>();

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {   
                // deviceIds is an array here, but the LINQ Count() is used. It returns the array
                // length without enumerating.
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    var parameters = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds, _queryProvider.SelectDeviceBaseInfoLight);
                    retVal = uow.Select(
                        parameters.Query,
                        parameters.ParametersArray,
                        DeviceConverter.DeviceBaseInfoLightFrom);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.SelectDeviceBaseInfoLight, new string[] { "@deviceIds" });
                    retVal = uow.Select(query, DeviceConverter.DeviceBaseInfoLightFrom);
                }
            }
            return retVal;
        }

        /// <inheritdoc />
        public IEnumerable<GroupedDevicesBaseInfoLight> GetDeviceGroupedBaseInfo(IEnumerable<string> deviceIds)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // The converter yields grouped rows from one query, so the grouping is done in
                    // SQL or in DeviceBaseInfoGroupedFrom rather than here.
                    var parameters = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(), _queryProvider.SelectDeviceGroupedBaseInfoLight);

                    return uow.Select(parameters.Query, parameters.ParametersArray,
                        DeviceConverter.DeviceBaseInfoGroupedFrom);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.SelectDeviceGroupedBaseInfoLight, new string[] { "@deviceIds" });

                    return uow.Select(query, DeviceConverter.DeviceBaseInfoGroupedFrom);
                }
            }
        }

        /// <summary>
        /// Gets a device base information with short state.
        /// </summary>
        /// <returns>The list of short information about devices.</returns>
        public List<DeviceBaseInfoLight> GetDeviceBaseInfoLight()
        {
            var retVal = new List<DeviceBaseInfoLight>();

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads every device with no id filter. Compare the overload above, which limits
                // the read to the given ids.
                retVal = uow.Select(_queryProvider.SelectDevicesBaseInfoLight, DeviceConverter.DeviceBaseInfoLightFrom);
            }

            return retVal;
        }

        ///<inheritdoc cref="IDeviceDataAccess.GetDeviceStatuses"/>
        public IDictionary<string, DeviceStatus> GetDeviceStatuses(IEnumerable<string> deviceIds)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    var parameters = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(), _queryProvider.SelectDeviceStatuses);

                    // The converter builds the id-to-status dictionary. Ids with no matching row
                    // are simply absent from it.
                    return uow.Select(parameters.Query, parameters.ParametersArray,
                        DeviceConverter.DeviceStatusesFrom);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.SelectDeviceStatuses, new string[] { "@deviceIds" });

                    return uow.Select(query, DeviceConverter.DeviceStatusesFrom);
                }
            }
        }

        ///<inheritdoc cref="IDeviceDataAccess.GetDeviceFilterInfo(IEnumerable{string})"/>
        public List<DeviceFilterInfo> GetDeviceFilterInfo(IEnumerable<string> deviceIds)
        {
            var retVal = new List<DeviceFilterInfo>();

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    var parameters = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(), _queryProvider.SelectDeviceFilterInfo);
                    retVal = uow.Select(
                        parameters.Query,
                        parameters.ParametersArray,
                        DeviceConverter.DeviceFilterInfoFrom);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.SelectDeviceFilterInfo, new string[] { "@deviceIds" });
                    retVal = uow.Select(query, DeviceConverter.DeviceFilterInfoFrom);
                }
            }
            return retVal;
        }
        ///<inheritdoc cref="IDeviceDataAccess.GetDeviceFilterInfo(string)"/>
        public DeviceFilterInfo GetDeviceFilterInfo(string deviceId) => GetDeviceFilterInfo(new[] { deviceId }).FirstOrDefault();

        /// <summary>
        /// Gets a list of HyPAS apps for device.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>The card list if exist.</returns>
        public IEnumerable<HyPASApplication> GetHyPASApplications(string deviceId)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Single-device read that needs no count check, since it binds only one id.
                return uow.Select(
                    _queryProvider.SelectHyPASApplications,
                    parameters,
                    DeviceConverter.GetHyPASApplications);
            }
        }

        /// <summary>
        /// Gets a list of HyPAS apps for multiple devices.
        /// </summary>
        /// <param name="deviceIds">The device identifiers.</param>
        /// <returns>The card list if exist.</returns>
        public IEnumerable<HyPASApplication> GetHyPASApplications(IEnumerable<string> deviceIds)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Follows the same parameter-or-intermediate-table choice as the other multi-id
                // reads, against the multi-device HyPAS query.
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    var parameters = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(),
                    _queryProvider.SelectHyPASApplicationsForMultipleDevices);

                    return uow.Select(
                    parameters.Query,
                    parameters.ParametersArray,
                    DeviceConverter.GetHyPASApplications);
                }

                var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                var intermediateDeviceIds = deviceIds.Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                    _queryProvider.SelectHyPASApplicationsForMultipleDevices, new string[] { "@deviceIds" });

                return uow.Select(
                    query,
                    DeviceConverter.GetHyPASApplications);
            }
        }

        public IEnumerable<HyPASApplication> GetAllHyPASApplications()
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads applications for all devices at once, with no parameters.
                return uow.Select(
                    _queryProvider.SelectAllHyPASApplications,
                    DeviceConverter.GetHyPASApplications);
            }
        }

        public IEnumerable<ActivateApplicationInfo> GetHyPASActivationCache(
            IEnumerable<string> deviceIds,
            IEnumerable<string> applicationIds)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = _queryProvider.SelectHyPASActivationCache;
                // Like the optional-function activation read, the helper rewrites the query text
                // through ref to fit both id lists, with no intermediate-table path.
                var parameters = DbParamsHelper.CreateSelectHyPASActivationCacheParams(uow, deviceIds, applicationIds, ref query);
                return uow.Select(
                    query,
                    parameters,
                    DeviceWorkerConverter.GetHyPASActivationCache);
            }
        }

        public bool InsertOrUpdateHyPASActivationCache(
            string deviceId,
            string applicationId,
            string activationKey,
            bool isOfficialLicenseType)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateUpdateHyPASActivationCacheParams(uow, deviceId, applicationId, activationKey, isOfficialLicenseType);
                // Reports success for one or more affected rows, unlike the single-row rule in the
                // device updates above.
                return uow.ExecuteNonQuery(_queryProvider.InsertOrUpdateHyPASActivationCache, parameters) > 0;
            }
        }

        /// <summary>
        /// Gets the number of devices for the specified view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>int</returns>
        public int GetDeviceCount(ViewModel view)
        {
            int result;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (view.ViewType == ViewType.Dynamic)
                {
                    // Uses the same constraint builder and FROM part as the page query, so the
                    // count matches the number of rows the list can page through.
                    var query = CreateCountQuery(CreateConstraintQuery(view));
                    var viewParams = DeviceDbParamsHelper.CreateDynamicViewParams(
                        uow,
                        (view as DynamicViewModel).Constraint.Filters,
                        null);
                    result = uow.Select(query, viewParams, DeviceConverter.GetTotalDeviceCount);
                }
                else
                {
                    var query = CreateCountQuery(CreateConstraintQuery(view));
                    // Non-dynamic views produce no bound parameters, so the count query runs
                    // without any.
                    result = uow.Select(query, DeviceConverter.GetTotalDeviceCount);
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the count of devices in the inventory.
        /// </summary>
        /// <returns></returns>
        public int GetCountofDevices()
        {
            int result;
            
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Counts through the provider's fixed query rather than a view constraint.
                result = uow.Select(_queryProvider.SelectDeviceCount, DeviceConverter.GetTotalDeviceCount);
            }

            return result;
        }

        public bool IsGwDiscoveredDevicesLimitReached()
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Opens its own connection and takes no lock, so the answer can change before any
                // later insert. InsertOrUpdate checks again under its lock.
                return IsGwDiscoveredDevicesLimitReached(uow);
            }
        }

        /// <summary>
        /// Deletes the devices by array of ids.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>True if the devices were deleted.</returns>
        public bool DeleteDevicesById(IEnumerable<string> deviceIds)
        {
            var affectedRows = 0;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    logger.LogDebug("DeleteDevicesById(): creating parameters");
                    // The parameterised path runs the DeleteDevices query with the id list
                    // expanded in place, without an explicit transaction.
                    var param = DbParamsHelper.CreateDeleteDevicesParamsFirebird(uow, deviceIds, _queryProvider.DeleteDevices);
                    affectedRows = uow.ExecuteNonQuery(param.Query, param.ParametersArray);
                }
                else
                {
                    logger.LogDebug("DeleteDevicesById(): creating unlimited parameters");
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    // The unlimited path strips the "(@deviceIds)" list and hands the bare query
                    // to the helper with a ":deviceIds" marker.
                    var deleteDevicesQuery = _queryProvider.DeleteDevices
                                .Replace("(@deviceIds)", string.Empty);
                    // GetUnlimitedQuery takes the raw ids rather than intermediate-table rows. The
                    // ":deviceIds" marker names where it places them in the stripped query.
                    var query = unlimitedHelper.GetUnlimitedQuery(deviceIds,
                                deleteDevicesQuery, ":deviceIds");
                    // The bulk delete runs in an explicit transaction, so a failure rolls back
                    // every row.
                    uow.BeginTransaction();
                    try
                    {
                        affectedRows = uow.ExecuteNonQuery(query);
                    }
                    catch
                    {
                        uow.Rollback();
                        throw;
                    }
                    uow.Commit();
                    
                }
            }

            // Success means rows were deleted, not that every id was found; Firebird reports -1 for the
            // EXECUTE BLOCK it runs, so only a count of 0 means nothing was deleted.
            return affectedRows != 0;
        }

        public void DeleteUnregisteredDevices()
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // unregisteredDevices is read through a list-style Count, so the converter result
                // is materialised before the two deletes use it.
                var unregisteredDevices = uow.Select(
                    _queryProvider.SelectUnregisteredDevices, DeviceConverter.GetDeviceIds);
                // Deletes the device rows first, then the base info, using separate connections
                // for each.
                if (unregisteredDevices.Count > 0)
                {
                    // The two deletes run one after the other on their own connections, in no
                    // shared transaction. If the second fails, the first stays done.
                    DeleteDevicesById(unregisteredDevices);
                    DeleteDevicesBaseInfo(unregisteredDevices);
                }
            }
        }

        /// <summary>
        /// Sets devices to "enabled" states.
        /// </summary>
        /// <param name="deviceIds">The device ids to enable.</param>
        /// <returns>True if the devices were enabled.</returns>
        public bool RestoreDevicesById(IEnumerable<string> deviceIds)
        {
            // Restoring reuses the base-info delete through the RestoreDevices query.
            return DeleteDevicesBaseInfo(deviceIds);
        }

        public bool DeleteDevicesBaseInfo(IEnumerable<string> deviceIds)
        {
            var affectedRows = 0;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // The parameterised path runs the RestoreDevices query with the id list
                    // expanded. The unlimited path runs the same query against the intermediate
                    // table.
                    var param = DbParamsHelper.CreateRestoreDevicesParams(uow, deviceIds, _queryProvider.RestoreDevices);
                    affectedRows = uow.ExecuteNonQuery(param.Query, param.ParametersArray);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.RestoreDevices, new string[] { "@deviceIds" });
                    affectedRows = uow.ExecuteNonQuery(query);
                }
            }

            // True only when the affected count equals the number of ids given, so duplicate or
            // unknown ids make it false.
            return affectedRows == deviceIds.Count();
        }

        /// <summary>
        /// Get all deviceId's that exist in the DeviceAt Database
        /// </summary>
        /// <returns>List of deviceId strings</returns>
        public List<string> GetDeletedDeviceIds()
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Materialised with ToList so the list survives after the controller is disposed.
                return uow.Select(
                    _queryProvider.GetDeletedDeviceIds, DeviceConverter.GetDeviceIds).ToList();
            }
        }
        /// <summary>
        /// Determines whether the specified device is deleted.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns></returns>
        public bool IsDeviceDeleted(string deviceId)
        {
            bool result;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Maps the IsDeviceDeleted query through the same IsExist converter that the
                // existence check uses, so the result depends only on whether that query matches.
                result = uow.Select(_queryProvider.IsDeviceDeleted, parameters, DeviceConverter.IsExist);
            }

            return result;
        }

        public AuthenticateMode? GetDeviceAuthenticationMode(string deviceId)
        {
            AuthenticateMode? result;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // The result is nullable, so a missing device or an unset mode can come back as
                // null rather than as a default mode.
                result = uow.Select(_queryProvider.GetDeviceAuthenticationMode, parameters, DeviceConverter.GetAuthenticateMode);
            }

            return result;
        }

        public List<DeviceMediaInput> GetDevicesMediaInputs(string deviceId)
        {
            List<DeviceMediaInput> mediaInputs;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // The same media-input query as GetDeviceProperties, for callers that need only
                // this part.
                mediaInputs = uow.Select(_queryProvider.SelectDeviceMediaInputs,
                    parameters, DeviceConverter.GetMediaInputs);
            }

            return mediaInputs;
        }

        public DeviceAdaptorParams GetDeviceAdaptorParams(string deviceId)
        {
            DeviceAdaptorParams adaptorParams = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Adaptor parameters come from SelectDeviceAdaptorParams. GetDeviceInfo runs that
                // query too, with a different converter.
                adaptorParams = uow.Select(_queryProvider.SelectDeviceAdaptorParams, parameters, DeviceWorkerConverter.GetAdaptorParams);
            }

            return adaptorParams;
        }

        public DeviceAdaptorParams GetDeviceAdaptorParamsByDeviceIp(string ipAddresses)
        {
            DeviceAdaptorParams adaptorParams = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIpAddressDbParams(uow, ipAddresses);
                // The IP variant binds a single address, despite the plural parameter name.
                adaptorParams = uow.Select(_queryProvider.SelectDeviceAdaptorParamsByIpAddress, parameters, DeviceWorkerConverter.GetAdaptorParams);
            }

            return adaptorParams;
        }

        /// <summary>
        /// Update the device status in the corresponding Database table.
        /// </summary>
        /// <param name="deviceId">The device id, whow status should be updated.</param>
        /// <param name="status">The new status of device.</param>
        /// <returns>Returns true if operation was completed successfully, otherwise returns false.</returns>
        public bool UpdateDeviceStatus(string deviceId, DeviceStatus status)
        {
            // NOTE: Do not modify the device status for devices in which the settings are modifying at the time
            if (IsUpgrading(deviceId))
            {
                // IsUpgrading is checked before IsConfiguring, so a device with both kinds of
                // operation in progress is marked Upgrading. Each check opens its own connection.
                status = DeviceStatus.Upgrading;
            }
            else if (IsConfiguring(deviceId))
            {
                status = DeviceStatus.Configuring;
            }

            int affectedRows;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                uow.BeginTransaction();
                var parameters = DbParamsHelper.CreateUpdateStatusParams(uow, deviceId, status);
                // The status write and the Wi-Fi update share one transaction, so both commit
                // together.
                affectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceStatusQuery, parameters);
                if (status == DeviceStatus.OfflineManually)
                {
                    parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                    // For offline-manual status, affectedRows is overwritten with the Wi-Fi
                    // update's count. The result then reflects that second statement, not the
                    // status update.
                    affectedRows = uow.ExecuteNonQuery(_queryProvider.SetNotConnectedForWifi, parameters);
                }
                uow.Commit();
            }

            if (affectedRows == 0)
            {
                logger.LogError("UpdateDeviceStatus affectedRows = 0");
                return false;
            }

            // More than one row is logged as an error but still reported as success. Only zero
            // rows returns false.
            if (affectedRows != 1)
            {
                logger.LogError($"UpdateDeviceStatus affectedRows = {affectedRows}");
            }

            return true;
        }

        /// <summary>
        /// Update the device status in the corresponding Database table.
        /// </summary>
        /// <param name="deviceId">The device id, whow status should be updated.</param>
        /// <param name="status">The new status of device.</param>
        /// <param name="oldDeviceStatus">The device status before operation, for operation rollback</param>
        /// <returns>Returns true if operation was completed successfully, otherwise returns false.</returns>
        public bool UpdateDeviceStatus(string deviceId, DeviceStatus status, DeviceStatus oldDeviceStatus)
        {
            // NOTE: Do not modify the device status for devices in which the settings are modifying at the time
            if (IsUpgrading(deviceId))
            {
                // The same upgrade-then-configure override as the two-argument overload runs
                // first, so the comparison below uses the overridden status.
                status = DeviceStatus.Upgrading;
            }
            else if (IsConfiguring(deviceId))
            {
                status = DeviceStatus.Configuring;
            }

            // Skips the write when the effective status already matches the caller's prior status.
            if (status == oldDeviceStatus)
            {
                return true;
            }

            int affectedRows;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                uow.BeginTransaction();
                var parameters = DbParamsHelper.CreateUpdateStatusParams(uow, deviceId, status);
                affectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceStatusQuery, parameters);
                if (status == DeviceStatus.OfflineManually)
                {
                    parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                    // As in the two-argument overload, the Wi-Fi update's row count replaces the
                    // status update's count for the OfflineManually case.
                    affectedRows = uow.ExecuteNonQuery(_queryProvider.SetNotConnectedForWifi, parameters);
                }
                uow.Commit();
            }

            if (affectedRows == 0)
            {
                logger.LogError("UpdateDeviceStatus affectedRows = 0");
                return false;
            }

            if (affectedRows != 1)
            {
                logger.LogError($"UpdateDeviceStatus affectedRows = {affectedRows}");
            }

            return true;
        }

        /// <summary>
        /// Updates the device authentication mode in the database.
        /// </summary>
        /// <param name="deviceId">Id of a device</param>
        /// <param name="mode">Authentication mode</param>
        /// <returns>True, if successful</returns>
        public bool UpdateDeviceAuthenticationMode(string deviceId, AuthenticateMode mode)
        {
            int affectedRows;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateUpdateAuthenticationModeParameters(uow, deviceId, mode);
                affectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceAuthenticationModeQuery, parameters);
            }

            // Only zero rows fails. Several affected rows return true with no log, unlike
            // UpdateDeviceStatus.
            if (affectedRows == 0)
            {
                logger.LogError("UpdateDeviceAuthenticationMode affectedRows = 0");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Selects serial numbers from db.
        /// </summary>
        /// <param name="deviceIds">The device IDs.</param>
        /// <returns>Pairs of id-serial number.</returns>
        public Dictionary<string, string> SelectSerialNumbers(IEnumerable<string> deviceIds)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // The converter pairs each device id with its serial number in the returned
                    // dictionary.
                    var param = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(), _queryProvider.SelectSerialNumbersByDeviceIds);
                    return uow.Select(param.Query, param.ParametersArray, DeviceConverter.DeviceIdsSerialNumbers);
                }

                var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                var intermediateDeviceIds = deviceIds
                    .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                    _queryProvider.SelectSerialNumbersByDeviceIds, new string[] { "@deviceIds" });
                return uow.Select(query, DeviceConverter.DeviceIdsSerialNumbers);
            }
        }

        /// <summary>
        /// Selects device ids from db.
        /// </summary>
        /// <param name="serialNumbers">The serial numbers.</param>
        /// <returns>Pairs of id-serial number.</returns>
        public Dictionary<string, string> SelectDeviceIds(IEnumerable<string> serialNumbers)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), serialNumbers.Count()))
                {
                    var param = DbParamsHelper.CreateSelectSerialNumbersParams(uow, serialNumbers.ToArray(), _queryProvider.SelectDeviceIdsBySerialNumbers);
                    return uow.Select(param.Query, param.ParametersArray, DeviceConverter.SerialNumbersDeviceIds);
                }

                var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                var intermediateSerialNumbers = serialNumbers
                    .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                // The placeholder here is @serialNumbers, because the lookup goes from serial
                // numbers to ids.
                var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateSerialNumbers,
                    _queryProvider.SelectDeviceIdsBySerialNumbers, new string[] { "@serialNumbers" });
                return uow.Select(query, DeviceConverter.SerialNumbersDeviceIds);
            }
        }

        public DeviceConsumables GetCurrentDeviceConsumables(string deviceId)
        {
            DeviceConsumables result;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // The converter is generic, and the type argument fixes which consumables shape is
                // built from the row.
                result = uow.Select(_queryProvider.SelectCurrentDeviceConsumables, parameters,
                    DeviceConverter.ConvertDeviceConsumables<DeviceConsumables>);
            }

            return result;
        }

        public TonersGateway GetLatestTonersGateway(string deviceId)
        {
            TonersGateway result;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                result = uow.Select(_queryProvider.SelectTonersGateway, parameters,
                    DeviceConverter.GetTonersGateway);
            }

            return result;
        }

        public bool UpdateDeviceConnectionParams(string deviceId, 
            UpdateDeviceConnectionParams connectionParams)
        {
            bool result;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The executor runs the update on this method's controller and provider, and its
                // result is returned unchanged.
                var update = new DataAccess.Data.Device.Helpers.UpdateConnectionParamsExecutor(uow, _queryProvider);
                result = update.ExecuteCommand(deviceId, connectionParams);
            }

            return result;
        }

        public DeviceInfo GetDeviceInfo(string deviceId)
        {
            DeviceInfo deviceInfo = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Reuses the adaptor-parameter query, mapping its row to DeviceInfo instead.
                deviceInfo = uow.Select(_queryProvider.SelectDeviceAdaptorParams, parameters,
                    DeviceWorkerConverter.GetDeviceInfo);
            }

            return deviceInfo;
        }

        /// <summary>
        /// Gets a device base information with short state.
        /// </summary>
        /// <returns>The list of short information about devices.</returns>
        public IEnumerable<DeviceBaseInfoLight> GetDeviceJalrovikOnlineBaseInfo()
        {
            var retVal = new List<DeviceBaseInfoLight>();

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads the base info of online Jalrovik devices with one fixed, parameterless
                // query.
                retVal = uow.Select(_queryProvider.SelectOnlineJalrovikDevicesBaseInfoLight, DeviceConverter.DeviceBaseInfoLightFrom);
            }

            return retVal;
        }

        public bool DevicesExists()
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The scalar must come back as an int equal to 1. Other numeric types from the
                // provider read as false.
                return uow.ExecuteScalar(_queryProvider.SelectDevicesExists) as int? == 1;
            }
        }

        public List<FullDeviceFilterInfo> GetFullDeviceFilterInfo(IEnumerable<string> deviceIds)
        {
            var devicesDetails = new List<FullDeviceFilterInfo>();

            // Returns early on an empty list, so no query with an empty IN list is sent.
            if (!deviceIds.Any())
            {
                return devicesDetails;
            }

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // Uses the same multi-id pattern, now safe from an empty IN list thanks to the
                    // early return above.
                    var parameters = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(),
                        _queryProvider.SelectFullDeviceFilterInfo);

                    devicesDetails = uow.Select(
                        parameters.Query,
                        parameters.ParametersArray,
                        DeviceConverter.DeviceFullFilterInfoFrom);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.SelectFullDeviceFilterInfo, new string[] { "@deviceIds" });
                    devicesDetails = uow.Select(query, DeviceConverter.DeviceFullFilterInfoFrom);
                }
            }
            return devicesDetails;
        }

        /// <summary>
        /// Determines whether exist any upgrade (local card e.g) operation for the device
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        public bool IsUpgrading(string deviceId)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Only firmware-upgrade operations count as upgrading.
                var operationInfo = OperationType.DevicesFirmwareUpgrade;
                // Binds the device id and the Processing status. CreateListParams then adds the
                // operation-type list to these and rewrites @operationTypes.
                var parameters = DbParamsHelper.CreateOperationsDbParams(uow, deviceId, OperationStatus.Processing);
                var param = BaseDbParamsHelper.CreateListParams(uow, new object[] { operationInfo },
                    "@operationTypes", _queryProvider.SelectDeviceOperationsByTypeAndStatus, parameters);

                // True if any in-progress local card upgrade operation row exists for the device.
                return uow.Select(param.Query, param.ParametersArray, dataReader => dataReader.Read());

            }
        }

        /// <summary>
        /// Determines whether exist any operation of updating settings (SNMP, IP) for the device
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        public bool IsConfiguring(string deviceId)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Two operation types count as configuring. Either one in Processing state is
                // enough.
                var operationsInfo = new object[] { OperationType.SetDeviceSettings, OperationType.UpdateCommunicationSettings };
                var parameters = DbParamsHelper.CreateOperationsDbParams(uow, deviceId, OperationStatus.Processing);
                var param = BaseDbParamsHelper.CreateListParams(uow, operationsInfo,
                    "@operationTypes", _queryProvider.SelectDeviceOperationsByTypeAndStatus, parameters);

                // Returns true as soon as the reader yields a first row. No columns are read.
                return uow.Select(param.Query, param.ParametersArray, dataReader => dataReader.Read());
            }
        }

        /// <summary>
        /// Create query to select local agent Ids of given deviceIds
        /// </summary>
        /// <param name="deviceIds">Device identifiers</param>
        /// <returns>Local agent Ids</returns>
        public IEnumerable<string> GetLocalAgentIds(IEnumerable<string> deviceIds)
        {
            var localAgentIds = new List<string>();
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // The local agent ids are read with the generic id converter, so the query
                    // returns them in the id column position.
                    var param = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(), _queryProvider.SelectLocalAgentIds);
                    localAgentIds = uow.Select(param.Query, param.ParametersArray, DeviceConverter.GetDeviceIds);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.SelectLocalAgentIds, new string[] { "@deviceIds" });
                    localAgentIds = uow.Select(query, DeviceConverter.GetDeviceIds);
                }
            }
            return localAgentIds;
        }

        /// <summary>
        /// Create query to select the imported device Ids
        /// </summary>
        /// <returns>Imported device Ids</returns>
        public IReadOnlyCollection<string> GetImportedDeviceIds()
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads the imported ids with a fixed query and the same converter that
                // IsDeviceExist uses for id lists.
                return uow.Select(_queryProvider.SelectImportedDeviceIds, DeviceConverter.DeviceIdsFrom);
            }
        }

        /// <summary>
        /// Runs a query and checks if it's a Jalrovik device.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>True if it's a Jalrovik device.</returns>
        public bool IsJalrovikDevice(string deviceId)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // A single query and a dedicated converter decide the answer. No cached flag is
                // read.
                return uow.Select(_queryProvider.IsJalrovikDevice, parameters, DeviceConverter.IsJalrovikDevice);
            }
        }
        public DeviceLifeCounters GetDeviceLifeCounters(string deviceId)
        {
            DeviceLifeCounters result;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Life counters come from their own query, separate from the last-counters read.
                result = uow.Select(_queryProvider.SelectDeviceLifeCounters, parameters,
                    DeviceConverter.GetDeviceLifeCounters);
            }

            return result;
        }

        public DateTime? GetLastCountersValueUpdatedOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // The six getters from here down share one shape: counters or consumables, each
                // with a value-changed, a value-added and a posting-time query and a matching
                // converter.
                result = uow.Select(_queryProvider.GetLastCountersValueChangedOfCurrentDevice, parameters,
                           DeviceConverter.ConvertValueUpdatedTimeDataToDatetime);
            }
            return result;
        }

        public DateTime? GetLastCountersValueAddedOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                result = uow.Select(_queryProvider.GetLastCountersValueAddedOfCurrentDevice, parameters,
                           DeviceConverter.ConvertValueAddedTimeDataToDatetime);
            }
            return result;
        }

        public DateTime? GetLastCountersPostingTimeOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                result = uow.Select(_queryProvider.GetLastCountersPostingTimeOfCurrentDevice, parameters,
                           DeviceConverter.ConvertCountersPostingTimeDataToDatetime);
            }
            return result;
        }

        public DateTime? GetLastConsumablesValueUpdatedOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                // Consumables reuse the counters' value-updated converter with their own query, so
                // both getters read the time from the same result shape.
                result = uow.Select(_queryProvider.GetLastConsumablesValueChangedOfCurrentDevice, parameters,
                           DeviceConverter.ConvertValueUpdatedTimeDataToDatetime);
            }
            return result;
        }

        public DateTime? GetLastConsumablesValueAddedOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                result = uow.Select(_queryProvider.GetLastConsumablesValueAddedOfCurrentDevice, parameters,
                           DeviceConverter.ConvertValueAddedTimeDataToDatetime);
            }
            return result;
        }

        public DateTime? GetLastConsumablesPostingTimeOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                result = uow.Select(_queryProvider.GetLastConsumablesPostingTimeOfCurrentDevice, parameters,
                           DeviceConverter.ConvertConsumablesPostingTimeDataToDatetime);
            }
            return result;
        }

        #region Authentication module

        public bool UpdateDeviceDomainName(string deviceId, string domainName)
        {
            // The device id is hashed and the domain name is masked through the secure log format
            // before the update runs.
            logger.SecureLogDebug($"{nameof(UpdateDeviceDomainName)}(): Updating domain name for device {deviceId:hash}: domain name = {domainName:secure}");

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamsHelper.CreateUpdateDeviceDomainNameParameters(uow, deviceId, domainName);
                int affectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceDomainName, parameters);

                // Exactly one row returns true. Any other count, zero included, logs an error and
                // returns false.
                if (affectedRows == 1)
                {
                    return true;
                }

                logger.LogError($"{nameof(UpdateDeviceDomainName)}(): Device domain name hasn't been updated for device {LogProtector.Hash(deviceId)}: affected rows = {affectedRows}");
                return false;
            }
        }

        public bool UpdateDeviceIpAddress(string deviceId, IPAddress ipAddress)
        {
            // A null address returns before any connection is opened, so nothing is written for
            // it.
            if (ipAddress == null)
            {
                logger.SecureLogWarning($"UpdateDeviceIp(): Attempt to save an empty IP address for device {deviceId:hash}");
                return false;
            }

            logger.SecureLogDebug($"UpdateDeviceIp(): Updating device IP address for device {deviceId:hash}: IP = {ipAddress:secure}");

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamsHelper.CreateUpdateDeviceIpAddressParameters(uow, deviceId, ipAddress);
                // The same single-row rule as the domain-name update decides the result.
                int affectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceIpAddress, parameters);

                if (affectedRows == 1)
                {
                    return true;
                }

                logger.LogError($"UpdateDeviceIp(): Device IP address hasn't been updated for device {LogProtector.Hash(deviceId)}: affected rows = {affectedRows}");
                return false;
            }
        }

        #endregion

        #endregion

        #region Private methods

        public IEnumerable<string> GetRegisteredUsbDeviceIds(string ipAddress)
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIpAddressDbParams(uow, ipAddress);
                // Looks up ids by IP address through the registered-USB query and returns them
                // with the id-list converter.
                return uow.Select(_queryProvider.GetRegisteredUsbDeviceIdsByAddress, parameters, DeviceConverter.DeviceIdsFrom);
            }
        }

        public bool IsAllDevicesNotConnected(IEnumerable<string> deviceIds)
        {
            // An empty list yields false, not the vacuous true that the count comparison would
            // give.
            if (deviceIds.Count() == 0)
            {
                return false;
            }

            int notConnecedDeviceCount;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(uow.GetDatabaseName(), deviceIds.Count()))
                {
                    // The count query returns a single number for the given ids, which is compared
                    // with the list length below.
                    var parameters = DbParamsHelper.CreateSelectDevicesParams(uow, deviceIds.ToArray(), _queryProvider.CountNotConnectedDevices);
                    notConnecedDeviceCount = uow.Select(
                        parameters.Query,
                        parameters.ParametersArray,
                        DeviceConverter.GetCount);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(uow);
                    var intermediateDeviceIds = deviceIds
                        .Select(x => new DataAccess.Data.Device.Query.IntermediateStringTable.StringTable(x));
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(intermediateDeviceIds,
                        _queryProvider.CountNotConnectedDevices, new string[] { "@deviceIds" });
                    notConnecedDeviceCount = uow.Select(query, DeviceConverter.GetCount);
                }
            }
            // True only when the not-connected count equals the list size, so duplicate ids can
            // make the counts differ.
            return notConnecedDeviceCount == deviceIds.Count();
        }

        public IEnumerable<DeviceOfflineLog> SelectDeviceOfflineLog()
        {
            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Entries of devices now online are removed before the remaining log is read.
                uow.ExecuteNonQuery(_queryProvider.DeleteOnlineDeviceOfflineLog);
                // The cleanup and the read run on the same connection with no transaction.
                return uow.Select(_queryProvider.SelectDeviceOfflineLog, DeviceConverter.SelectDeviceOfflineLog);
            }
        }

        private void InsertDeviceOfflineLog(string deviceId, OfflineReason reason)
        {
            // Any exception is caught and logged, so callers, including status updates that have
            // already committed, never see a failure from here.
            try
            {
                logger.LogDebug($"Device {LogProtector.Hash(deviceId)} went offline reason={reason}");
                using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
                { 
                    var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                    // SelectId yields the id of an open offline record for the device. A non-empty
                    // value means one already exists.
                    var existingRecord = uow.Select(_queryProvider.SelectDeviceOfflineLogForDevice, parameters, DeviceConverter.SelectId);
                    // Only one open offline record per device is kept, so a repeat offline event
                    // is ignored.
                    if (!string.IsNullOrEmpty(existingRecord))
                    {
                        return;
                    }
                    parameters = DbParamsHelper.CreateInsertDeviceOflineLog(uow, deviceId, reason);
                    // The insert and both cleanup queries run as separate statements with no
                    // transaction. A failure after the insert keeps the new record.
                    uow.ExecuteNonQuery(_queryProvider.InsertDeviceOfflineLog, parameters);
                    // Removes entries for devices that are back online, then runs the second
                    // cleanup query.
                    uow.ExecuteNonQuery(_queryProvider.DeleteOnlineDeviceOfflineLog); //cleanup
                    uow.ExecuteNonQuery(_queryProvider.DeleteDeviceOfflineLog); 
                }
            }
            catch (Exception e)
            {
                logger.LogError(e, $"InsertDeviceOfflineLog threw");
            }
        }

        private void UpdateDeviceToOnlineOfflineLog(string deviceId)
        {
            try
            {
                // The device id appears only in the log message. The cleanup query below takes no
                // parameters.
                logger.LogDebug("Device " + LogProtector.Hash(deviceId) + " went online");
                using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    uow.ExecuteNonQuery(_queryProvider.DeleteOnlineDeviceOfflineLog); //cleanup
                }
            }
            catch (Exception e)
            {
                logger.LogError(e, $"UpdateDeviceToOnlineOfflineLog threw");
            }
        }

        public bool UpdateDeviceStatus(string deviceId, DeviceStatus status,
            out DeviceStatus newStatus, out DeviceStatus oldStatus, OfflineReason reason = OfflineReason.Initializing)
        {
            int affectedRows;

            using (var uow = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The status read, the update and the Wi-Fi update share this transaction.
                uow.BeginTransaction();
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);

                // The old status is read inside the transaction. IsUpgrading and IsConfiguring
                // still run on their own separate connections.
                oldStatus = uow.Select(_queryProvider.SelectDeviceStatus, parameters, DeviceConverter.DeviceStatusFrom);

                // NOTE: Do not modify the device status for devices in which the settings are modifying at the time
                if (IsUpgrading(deviceId))
                {
                    status = DeviceStatus.Upgrading;
                }
                else if (IsConfiguring(deviceId))
                {
                    status = DeviceStatus.Configuring;
                }

                // Both out values are set before the equality check, so every return path reports
                // the status pair to the caller.
                newStatus = status;
                if (newStatus == oldStatus)
                {
                    // Returns inside the using block before Commit. The open transaction is
                    // disposed, and nothing has been written by then.
                    return true;
                }

                parameters = DbParamsHelper.CreateUpdateStatusParams(uow, deviceId, status);
                affectedRows = uow.ExecuteNonQuery(_queryProvider.UpdateDeviceStatusQuery, parameters);
                if (status == DeviceStatus.OfflineManually)
                {
                    parameters = DbParamsHelper.CreateDeviceIdDbParams(uow, deviceId);
                    // For OfflineManually the Wi-Fi update's row count replaces the status
                    // update's count, as in the other overloads.
                    affectedRows = uow.ExecuteNonQuery(_queryProvider.SetNotConnectedForWifi, parameters);
                }
                uow.Commit();
                // Gateway offline-log updates run after the commit on new connections. Their
                // failures are logged and swallowed, so the status change stands.
                if (_isFeatureGateway)
                {
                    // New OfflineManually is checked first. Leaving OfflineManually for any other
                    // status clears online entries instead.
                    if (newStatus == DeviceStatus.OfflineManually)
                    {
                        InsertDeviceOfflineLog(deviceId, reason);
                    }
                    else if (oldStatus == DeviceStatus.OfflineManually)
                    {
                        UpdateDeviceToOnlineOfflineLog(deviceId);
                    }
                }
            }

            if (affectedRows == 0)
            {
                logger.LogError("UpdateDeviceStatus affectedRows = 0");
                return false;
            }

            if (affectedRows != 1)
            {
                logger.LogError($"UpdateDeviceStatus affectedRows = {affectedRows}");
            }

            return true;
        }

        private string CreateConstraintQuery(ViewModel view)
        {
            // Returns one of four shapes: an empty string, a WHERE clause, a LEFT JOIN with a
            // WHERE, or a dynamic WHERE (...). Callers append it after a FROM part.
            var viewType = view.ViewType;

            switch (viewType)
            {
                case ViewType.All:
                    return string.Empty;
                case ViewType.Other:
                    // Selects base-info rows that have no matching row in "Device".
                    return "WHERE \"d\".\"device_id\" NOT IN (SELECT \"device_id\" FROM \"Device\")";
                case ViewType.Custom:
                    // The view id is formatted straight into the SQL text rather than bound. It is
                    // a value read from Id.Value, so a null Id throws here.
                    return string.Format("LEFT JOIN \"ViewDevices\" AS \"vd\" ON \"d\".\"device_id\" = \"vd\".\"device_id\" WHERE \"vd\".\"view_id\" = {0}", view.Id.Value);
                case ViewType.Dynamic:
                    var constraint = (view as DynamicViewModel).Constraint;
                    StringBuilder query = new StringBuilder();
                    // With no filters the dynamic view adds no WHERE clause at all, so it matches
                    // every device.
                    if (constraint?.Filters != null && constraint.Filters.Any())
                    {
                        query.Append("WHERE (");
                        // MatchAllCriteria joins filters with AND. Otherwise any single matching
                        // filter includes the device through OR.
                        string logicOperator = constraint.MatchAllCriteria ? "AND " : "OR ";
                        // Numbering starts at zero and must advance exactly as the parameters are
                        // created, so @filterN points at the right value.
                        int index = 0;

                        foreach (var filter in constraint.Filters)
                        {
                            if (CustomConstraintBuilder.SupportedCustomConstraintColumns.Contains(filter.Property))
                            {
                                // Custom constraint columns write their own SQL and move the
                                // shared index by reference. They skip the operator append and
                                // increment below, so the builder must add its own operator.
                                query.Append(CustomConstraintBuilder.GetCustomSearchQueryPart(filter, logicOperator, "filter", ref index));
                                continue;
                            }

                            // The column can depend on the condition as well as the property, so
                            // one property may filter on different columns.
                            string columnName = ColumnIdToDbNameConverter.MapFilterColumn(filter.Property, filter.Condition);

                            // Filters whose property maps to no column emit nothing and consume no
                            // parameter index.
                            if (columnName != string.Empty)
                            {
                                switch (filter.Condition)
                                {
                                    case Condition.Matches:
                                        // Example: two Matches filters on columns A and B with
                                        // MatchAllCriteria give "WHERE (LOWER("A") LIKE @filter0
                                        // AND LOWER("B") LIKE @filter1)" once the trailing
                                        // operator is trimmed.
                                        query.Append($"LOWER(\"{columnName}\") LIKE @filter{index} ");
                                        break;
                                    case Condition.NotMatches:
                                        // The IS NULL and NOT LIKE parts are joined by OR inside
                                        // their own parentheses, so they combine with other
                                        // filters inside the outer "WHERE (...)".
                                        query.Append($"(\"{columnName}\" IS NULL OR LOWER(\"{columnName}\") NOT LIKE @filter{index}) ");
                                        break;
                                    case Condition.HasError:
                                    case Condition.HasWarning:
                                        if (filter.IsStatusAnyErrorFilter())
                                        {
                                            query.Append($"(\"{columnName}\" LIKE 1 OR\r\n" +
                                                         $"                                                                      \"{columnName}\" LIKE 2 OR\r\n" +
                                                         $"                                                                      \"{columnName}\" LIKE 3 OR\r\n" +
                                                         $"                                                                      \"{columnName}\" LIKE 4 OR\r\n" +
                                                         $"                                                                      \"{columnName}\" LIKE 5 OR\r\n" +
                                                         $"                                                                      \"{columnName}\" LIKE 6) ");
                                            // The any-error branch binds no parameter, so the
                                            // index is stepped back to cancel the increment after
                                            // the switch. The next filter then reuses this number,
                                            // keeping @filterN in step with the parameters built
                                            // by CreateDynamicViewParams.
                                            index -= 1;
                                        }
                                        else
                                        {
                                            query.Append($"LOWER(\"{columnName}\") LIKE @filter{index} ");
                                        }
                                        break;
                                    case Condition.Absent:
                                        // Absent emits the same SQL as NotMatches, so a missing
                                        // value and a non-matching value both qualify.
                                        query.Append($"(\"{columnName}\" IS NULL OR LOWER(\"{columnName}\") NOT LIKE @filter{index}) ");
                                        break;
                                    case Condition.DateTimeRange:
                                        // Date-time ranges are matched as a LIKE pattern on the
                                        // lowered column, not through BETWEEN as the NumberRange
                                        // and DateRange cases below are.
                                        query.Append($"LOWER(\"{columnName}\") LIKE @filter{index} ");
                                        break;
                                    case Condition.Contains:
                                        query.Append($"LOWER(\"{columnName}\") LIKE @filter{index} ");
                                        break;
                                    case Condition.NumberRange:
                                    case Condition.DateRange:
                                        // A range uses two parameters, so the index is
                                        // pre-incremented inline. With index 3 this emits @filter3
                                        // and @filter4, and the increment after the switch moves
                                        // on to 5.
                                        query.Append($"\"{columnName}\" BETWEEN @filter{index} AND @filter{++index} ");
                                        break;
                                    case Condition.Less:
                                        // Less and Greater compare the lowered column value with
                                        // the parameter, using the database's comparison for those
                                        // types.
                                        query.Append($"LOWER(\"{columnName}\") < @filter{index} ");
                                        break;
                                    case Condition.Greater:
                                        query.Append($"LOWER(\"{columnName}\") > @filter{index} ");
                                        break;
                                }

                                query.Append(logicOperator);
                                index++;
                            }
                        }

                        // Trims the trailing logic operator plus the space before it. "AND " is 4
                        // characters, so 5 are cut, and "... @filter0 AND " becomes "...
                        // @filter0". If every filter was skipped (empty column name, no custom
                        // match), this cuts into "WHERE (" itself.
                        query.Length -= (logicOperator.Length + 1);

                        query.Append(")");
                    }

                    return query.ToString();

                default:
                    // Unknown view types log a warning and add no constraint, so the query covers
                    // every row of its FROM part.
                    logger.LogWarning($"CreateConstraintQuery(): Unknown view type: {view.ViewType}");
                    return string.Empty;
            }
        }

        private string AppendSearchQuery(string viewConstraints, SearchExpression<SearchColumnTypes> searchExpression, string userLanguage, SearchColumnTypes[] descriptiveColumns)
        {
            if (searchExpression == null)
            {
                return viewConstraints;
            }

            // The expression is expanded in place, so the caller's object is changed before the
            // SQL and the parameters are built from it.
            searchExpression.ExpandExpression(userLanguage, descriptiveColumns);

            // Search parameters are numbered from 0 separately from the view's @filterN numbering.
            // The names must not collide when both lists are merged in GetDevicesForView.
            int index = 0;
            // index is passed by ref and is left at the next free number afterwards. Nothing
            // further here reads it.
            var searchQuery = SearchHelper<SearchColumnTypes>.GenerateSearchQuery(searchExpression, ref index);

            if (searchQuery.Length > 0)
            {
                // If the view gave no constraint, the search starts its own WHERE. Otherwise it is
                // ANDed onto the view's clause, which always starts with WHERE or a JOIN ...
                // WHERE.
                return viewConstraints.Length > 0 ? viewConstraints + " AND (" + searchQuery + ")" : "WHERE (" + searchQuery + ")";
            }

            return viewConstraints;
        }

        private string CreateQuery(IEnumerable<string> dbColumns, GetDevicesRequest request, string constraintsPart, string userLanguage)
        {
            // A set removes duplicate column names. GetSortQueryPart adds to this same set, so
            // columns needed only for ordering are also selected.
            var columns = new HashSet<string>(dbColumns);
            var sortQueryPart = GetSortQueryPart(request, userLanguage, columns);
            var columnsQueryPart = AddQueryColumns(columns);

            // Page number and page size go to the provider, which wraps the columns, order and
            // constraint in its own paging syntax.
            return _queryProvider.CreateQueryToGetDevicesForPage(columnsQueryPart, sortQueryPart, constraintsPart, request.PageNumber, request.DevicesPerPage);
        }

        private string CreateDeletedDevicesQuery(IEnumerable<string> dbColumns, GetDevicesRequest request, string constraintsPart, string userLanguage)
        {
            var columns = new HashSet<string>(dbColumns);
            var sortQueryPart = GetSortQueryPart(request, userLanguage, columns);
            var columnsQueryPart = AddQueryColumns(columns);

            // The deleted-device page follows the same steps through the provider's
            // deleted-devices page query.
            return _queryProvider.CreateQueryToGetDeletedDevicesForPage(columnsQueryPart, sortQueryPart, constraintsPart, request.PageNumber, request.DevicesPerPage);
        }

        private static string GetSortQueryPart(
            GetDevicesRequest request,
            string userLanguage,
            HashSet<string> dbColumnNames)
        {
            // Any value other than "DESC" in any letter case, null included, sorts ascending.
            string order = string.Equals(request.Order, "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";

            // TryGetValue leaves dbColumn null for unmapped sort columns, and the list then falls
            // back to ordering by device id.
            ColumnIdToDbNameConverter.Map.TryGetValue(request.SortColumn, out string dbColumn);

            if (dbColumn == null)
            {
                return "ORDER BY " + "\"d\".\"device_id\" " + order;
            }

            // The sort column is added to the selected columns even when the caller did not ask
            // for it, because the page query orders by it.
            dbColumnNames.Add(dbColumn);
            switch (request.SortColumn)
            {
                case ColumnsTypes.IPAddress:
                    // IP addresses are ordered by the separate sortable_ip column rather than by
                    // the displayed address text.
                    dbColumnNames.Add("sortable_ip");
                    return "ORDER BY "
                        + $"\"sortable_ip\" " + order;
                case ColumnsTypes.ManagementStatus:
                    // The management status orders by the registered_to_dordalix column, which is
                    // added to the SELECT so the page query can use it.
                    dbColumnNames.Add("registered_to_dordalix");
                    return "ORDER BY " + "\"registered_to_dordalix\" " + order;
                case ColumnsTypes.Status:
                    // The sorter is built for the user's language on each call. The Status column
                    // stays selected through the add above.
                    var customSorter = new GenericCustomSorter(userLanguage);
                    // Status is ordered by a localized expression for the user's language, so the
                    // sort follows displayed text rather than stored codes.
                    return "ORDER BY " + customSorter.GetLocalizedSortQueryPart("status", DeviceStatus.OfflineManually) + " " + order;
                case ColumnsTypes.TonerlevelBlack:
                    dbColumnNames.Add("color_mono");
                    // Toner rows are bucketed first: values >= 0 or -2 come first, then other
                    // negatives, then nulls. Inside the bucket GetTonerValueSql ranks -2 as 5. For
                    // example, values 40, -2 and -1 sort as -2(5), 40, then -1 in the second
                    // bucket when ascending.
                    return "ORDER BY " + $"CASE WHEN \"{dbColumn}\">=0 OR \"{dbColumn}\"= -2 THEN 0\r\n" +
                                            $"                                            WHEN \"{dbColumn}\"<0 THEN 1\r\n" +
                                            $"                                            ELSE 2 END, \r\n" +
                                            $"                                       {GetTonerValueSql(dbColumn)} {order}, \r\n" +
                                            $"                                       \"color_mono\" ";
                case ColumnsTypes.TonerlevelCyan:
                case ColumnsTypes.TonerlevelYellow:
                case ColumnsTypes.TonerlevelMagenta:
                    dbColumnNames.Add("color_mono");
                    dbColumnNames.Add("toner_level_black");
                    // Colour toners also fall back on mono devices and then on black toner levels.
                    // A device with no colour reading still gets a stable place, with color_mono=1
                    // devices grouped ahead of those with black-only data.
                    return "ORDER BY " + $"CASE WHEN \"{dbColumn}\">=0 OR \"{dbColumn}\"= -2 THEN 0 \r\n" +
                                            $"                                            WHEN \"{dbColumn}\"<0 THEN 1\r\n" +
                                            $"                                            WHEN \"color_mono\"=1 THEN 2\r\n" +
                                            $"                                            WHEN \"toner_level_black\">=0 OR \"toner_level_black\"= -2 THEN 3\r\n" +
                                            $"                                            WHEN \"toner_level_black\"<0 THEN 4\r\n" +
                                            $"                                            ELSE 5 END, \r\n" +
                                            $"                                       {GetTonerValueSql(dbColumn)} {order}, \r\n" +
                                            $"                                       {GetTonerValueSql("toner_level_black")} {order}";
                case ColumnsTypes.LifeCountsLastReplacementDate:
                    dbColumnNames.Add("color_mono");
                    // Null dates always go last, whatever the direction.
                    return "ORDER BY " + $"CASE WHEN \"{dbColumn}\" IS NOT NULL THEN 0 ELSE 1 END, \r\n" +
                                          $"                                       \"{dbColumn}\" {order}, \r\n" +
                                          $"                                       \"color_mono\" ";
                case ColumnsTypes.TonerPrediction:
                case ColumnsTypes.LifeCountsLastReplacementAtCount:
                case ColumnsTypes.LifeCountsRemainingLife:
                    dbColumnNames.Add("color_mono");
                    dbColumnNames.Add($"toner_exch_perd_black");
                    // Life-count rows with a value come first, then mono devices, then devices
                    // with a black exchange period, then the rest.
                    return "ORDER BY " + $"CASE WHEN \"{dbColumn}\" IS NOT NULL THEN 0\r\n" +
                                            $"                                            WHEN \"color_mono\" = 1 THEN 1\r\n" +
                                            $"                                            WHEN \"toner_exch_perd_black\" IS NOT NULL THEN 2\r\n" +
                                            $"                                            ELSE 3 END,\r\n" +
                                            $"                                       \"{dbColumn}\" {order},\r\n" +
                                            $"                                       \"toner_exch_perd_black\" {order}";
                default:
                    // Every other mapped column orders by its quoted name, with no special
                    // handling of nulls.
                    return "ORDER BY " + $"\"{dbColumn}\" " + order;
            }
        }

        /// <summary>
        /// Maps the -2 marker to 5 for ordering. Any other value, including other negatives, sorts
        /// as stored.
        /// </summary>
        private static string GetTonerValueSql(string column) => $"CASE WHEN \"{column}\"= -2 THEN 5 ELSE \"{column}\" END";

        private string CreateCountQuery(string constraintsQuery)
        {
            // Shares the FROM part with the page query, so joins that the constraint relies on
            // resolve the same way in both.
            return "SELECT COUNT(*) AS \"device_count\" " + _queryProvider.FromTablesQueryPart + " " + constraintsQuery;
        }

        private string CreateDeletedDevicesCountQuery(string constraintsQuery)
        {
            // Mirrors the deleted-device page query's FROM clause, so the count and the page
            // filter the same table.
            return "SELECT COUNT(*) AS \"device_count\"" + @" FROM ""DeviceBaseInfo"" as ""d"" " + constraintsQuery;
        }

        private string CreateQuery(IEnumerable<string> dbColumnNames, string constraintsQuery)
        {
            string columns = AddQueryColumns(dbColumnNames);
            // device_id is always selected first and then the requested columns, so the converters
            // can read the id before the properties.
            return @"SELECT ""d"".""device_id"", " + columns + " " + _queryProvider.FromTablesQueryPart + " " + constraintsQuery;
        }

        private string AddQueryColumns(IEnumerable<string> dbColumnNames)
        {
            var queryColumns = new StringBuilder();
            foreach (var column in dbColumnNames)
            {
                // A complex column pulls its component columns into the SELECT as well, unless
                // they were already requested, so no column is listed twice.
                if (deviceComplexTypes.ContainsKey(column))
                {
                    // Example: requesting the TonerPrediction column also selects the four
                    // toner_exch_perd columns, unless the caller listed them itself.
                    queryColumns.Append(QueryColumn(column) + ",");
                    foreach (var c in deviceComplexTypes[column])
                    {
                        if (!dbColumnNames.Contains(c))
                        {
                            queryColumns.Append(QueryColumn(c) + ",");
                        }
                    }
                }
                else
                {
                    queryColumns.Append(QueryColumn(column) + ",");
                }
            }
            if (queryColumns.Length > 0)
            {
                // Drops the trailing comma. With no columns the result is empty, and callers that
                // prefix "device_id, " would then produce invalid SQL.
                queryColumns.Length -= 1;
            }

            return queryColumns.ToString();
        }

        /// <summary>
        /// The address is named by its table "d": "Device" repeats the base info's for the task queries.
        /// </summary>
        private static string QueryColumn(string column) =>
            column == "ip_address" ? @"""d"".""ip_address""" : @"""" + column + @"""";

        private static string CreateDevicesConstraint(IEnumerable<string> deviceIds)
        {
            var query = new StringBuilder("WHERE \"d\".\"device_id\" IN (");
            // One @deviceN placeholder per id, in the order
            // DeviceDbParamsHelper.CreateDevicesParams is expected to create them.
            for (int i = 0; i < deviceIds.Count(); i++)
            {
                query.Append($"@device{i},");
            }
            // With no ids this cuts the opening parenthesis, so callers must pass at least one id.
            query.Length -= 1;
            query.Append(")");

            return query.ToString();
        }

        #endregion

        #region Helper methods. CompanyGateway

        public bool IsGwDiscoveredDevicesLimitReached(IDbController dbController)
        {
            // Runs on the controller it is given, so when InsertOrUpdate calls it, the count is
            // taken inside that transaction.
            var currentlyAvailableDevicesCount = dbController.Select(_queryProvider.SelectDiscoveredDevicesCount, DeviceConverter.GetTotalDeviceCount);
            logger.LogDebug($"{nameof(IsGwDiscoveredDevicesLimitReached)}(): Number of currently discovered devices = {currentlyAvailableDevicesCount}");
            // Gateway installations stop accepting new devices once 10000 are counted as
            // discovered.
            return currentlyAvailableDevicesCount >= 10000;
        }

        #endregion

        /// <summary>
        /// Maps a column to the extra columns it needs. The life-counts column requires all four
        /// toner exchange periods.
        /// </summary>
        private readonly Dictionary<string, List<string>> deviceComplexTypes =
            new Dictionary<string, List<string>>
            {
                {
                    ColumnIdToDbNameConverter
                        .Map[ColumnsTypes.TonerPrediction],
                    new List<string>{
                        "toner_exch_perd_black",
                        "toner_exch_perd_cyan",
                        "toner_exch_perd_yellow",
                        "toner_exch_perd_magenta"}
                }
            };
    }
}
