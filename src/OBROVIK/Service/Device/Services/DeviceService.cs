/*
 * Serves device data for a device-management back end: images, properties, alerts, counters,
 * connection settings, paged device lists built from saved views, grouped device summaries, and
 * scheduled tasks that read or change devices. Most methods pass straight through to lazily
 * resolved data-access objects. The list methods share one path: load the view, turn its column
 * types into database column names with GetSelectColumns, query the rows, then rewrite the
 * ServerUrl column in UpdateCalculatedColumns. Password changes are encrypted before they are
 * serialized into task payloads, and tasks go to either the task manager or the polling manager
 * client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Device.Services.Abstract;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.Deprecated;
using OBROVIK.Utility.DomainModel.DeviceList.RequestModels;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.TaskManager;
using GetDevicesRequest = OBROVIK.Utility.DomainModel.DeviceList.RequestModels.GetDevicesRequest;
using GetDevicesWithSpecificColumnsRequest = OBROVIK.Utility.DomainModel.DeviceList.RequestModels.GetDevicesWithSpecificColumnsRequest;
using SearchColumnTypes = OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes;

namespace OBROVIK.Service.Device.Services
{
    /// <summary>
    /// Gets every collaborator from the IoC container rather than through a constructor, so a test
    /// must register its fakes in that container.
    /// </summary>
    public class DeviceService : IDeviceService
    {
        /// <summary>
        /// Both names are keys that GetDeviceImage looks up in the image map when a device's own
        /// model has no entry.
        /// </summary>
        private const string GenericJalrovikModelName = "JALROVIK";
        private const string GenericNoneJalrovikModelName = "GENERIC";
        /// <summary>
        /// Passed to the alert data access on every GetDeviceAlerts call; no caller can change it.
        /// </summary>
        private const int MaximumCompletedAlerts = 15;

        /// <summary>
        /// Each Lazy wraps a container lookup, so a dependency is resolved on first use rather than
        /// when the service is built.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private IDeviceDataAccess deviceDataAccess => this.lazyDeviceDataAccess.Value;

        private readonly Lazy<IDeviceAlertDataAccess> lazyAlertDataAccess = IoC.Instance().GetLazy<IDeviceAlertDataAccess>();
        private IDeviceAlertDataAccess alertDataAccess => this.lazyAlertDataAccess.Value;

        private readonly Lazy<IDeviceRegistrationDataAccess> lazyRegistrationDataAccess = IoC.Instance().GetLazy<IDeviceRegistrationDataAccess>();
        private IDeviceRegistrationDataAccess registrationDataAccess => this.lazyRegistrationDataAccess.Value;

        private readonly Lazy<ILogger<DeviceService>> lazyLog = IoC.Instance().GetLazy<ILogger<DeviceService>>();
        private ILogger<DeviceService> log => this.lazyLog.Value;

        private readonly Lazy<ITaskManagerClient> lazyTaskClientLog = IoC.Instance().GetLazy<ITaskManagerClient>();
        private ITaskManagerClient taskClient => this.lazyTaskClientLog.Value;

        /// <summary>
        /// Read only inside UpdateCalculatedColumns, and only once a row's ManagementStatus is
        /// "True".
        /// </summary>
        private readonly Lazy<IKFSDevicePropertiesService> lazyDORDALIXDevicePropertiesService = IoC.Instance().GetLazy<IKFSDevicePropertiesService>();

        /// <summary>
        /// One static encryptor is shared by every instance and used only by EncryptPasswords.
        /// </summary>
        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        #region Device images - constants and configuration parameters

        // configuration paths
        private static string DeviceImagesPath = Path.Combine("lib", "device-images");
        /// <summary>
        /// Both paths are relative, so File.OpenRead and XDocument.Load resolve them against the
        /// process's current directory.
        /// </summary>
        private static string DeviceImagesConfigPath = Path.Combine(DeviceImagesPath, "device-image-map.xml");

        // configuration parameters
        private static Lazy<Dictionary<string, string>> ModelToImageMap = new Lazy<Dictionary<string, string>>(() =>
        {
            // Runs once per process, on first access to ModelToImageMap.Value. With the default
            // Lazy mode, an exception thrown here is cached and rethrown on every later access
            // until restart.
            var config = XDocument.Load(DeviceImagesConfigPath);
            // ToDictionary throws on two device elements with the same model-name, and a device
            // element missing either attribute fails on .Value.
            var result = config.Descendants("device").ToDictionary(e => e.Attribute("model-name").Value, e => e.Attribute("image").Value);
            return result;
        });

        #endregion

        /// <summary>
        /// Picks the image for the device's base model name, falling back to the model name. When
        /// neither is in the map, the generic Jalrovik or generic non-Jalrovik entry is used, so both
        /// of those entries must exist in the map file. The caller owns the returned stream and
        /// must dispose it.
        /// </summary>
        public FileStream GetDeviceImage(string deviceId)
        {
            log.LogDebug("GetDeviceImage() deviceId = {0}", deviceId);

            // determine file name
            var property = this.deviceDataAccess.GetDeviceProperties(deviceId);
            // The base model name wins when it is set. If both names are null, ContainsKey below
            // throws ArgumentNullException.
            var model = property.BaseInfo.BaseModelName ?? property.BaseInfo.ModelName;

            string imageFileName = null;
            // The dictionary uses the default ordinal comparer, so model names must match the map
            // file's case exactly.
            if (ModelToImageMap.Value.ContainsKey(model))
            {
                imageFileName = ModelToImageMap.Value[model];
            }
            else if (property.BaseInfo.IsJalrovik())
            {
                imageFileName = ModelToImageMap.Value[GenericJalrovikModelName];
            }
            else
            {
                imageFileName = ModelToImageMap.Value[GenericNoneJalrovikModelName];
            }

            log.LogDebug("GetDeviceImage() imageFileName = {0}", imageFileName);

            // The image name is combined under the images folder and opened for reading; a missing
            // file throws here rather than returning null.
            var resultImage = File.OpenRead(Path.Combine(DeviceImagesPath, imageFileName));
            return resultImage;
        }

        public DeviceProperties GetDeviceProperties(string deviceId)
        {
            return this.deviceDataAccess.GetDeviceProperties(deviceId);
        }

        public List<DeviceAlertViewModel> GetDeviceAlerts(string deviceId)
        {
            // The fixed limit of 15 is passed with the device id. A null result is turned into an
            // ArgumentNullException named "alerts" instead of an empty list.
            var alerts = this.alertDataAccess.Get(deviceId, DeviceService.MaximumCompletedAlerts);

            if (alerts == null)
            {
                throw new ArgumentNullException("alerts");
            }

            // The brand name is read once and shared by every view model built below.
            var brandName = this.registrationDataAccess.GetDeviceBrandName(deviceId);

            return alerts.Select(a =>
            {
                var alert = new DeviceAlertViewModel(a, brandName);
                return alert;
            }).ToList();
        }

        public IEnumerable<DeviceCertificate> GetDeviceCertificates(string deviceId)
        {
            return this.deviceDataAccess.GetDeviceCertificates(deviceId);
        }

        public DeviceCounters GetDeviceCounters(string deviceId)
        {
            return this.deviceDataAccess.GetDeviceCounters(deviceId);
        }

        public IDictionary<string, DeviceStatus> GetDeviceStatuses(IEnumerable<string> deviceIds)
        {
            return this.deviceDataAccess.GetDeviceStatuses(deviceIds);
        }

        public List<DeviceCounters> GetDeviceCountersHistory(string deviceId, DataRange range)
        {
            return this.deviceDataAccess.GetDeviceCountersHistory(deviceId, range);
        }

        public bool UpdateDeviceDescription(string deviceId, string description)
        {
            return this.deviceDataAccess.UpdateDeviceDescription(deviceId, description);
        }

        /// <summary>
        /// Each password whose flag is false or missing is replaced with the stored, already
        /// encrypted value before saving, so the UI can send blanks for unchanged secrets. When
        /// IsNewPasswordSet is null, all three passwords are kept as stored, and each kept password
        /// triggers its own stored-settings read.
        /// </summary>
        public bool UpdateDeviceConnectionParams(string deviceId, DeviceConnectionParams connectionParams)
        {
            // if Login Password has not changed in UI, don't update it in DB
            if (connectionParams.IsNewPasswordSet == null || !connectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
            {
                var oldDeviceConnectionParams = this.GetDeviceConnectionParams(deviceId);
                connectionParams.LoginPassword = oldDeviceConnectionParams.LoginPassword; //note: all the sensitive data now is encrypted in both cases (password was set or not)
            }
            // if SNMPv3 Password has not changed in UI, don't update it in DB
            if (connectionParams.IsNewPasswordSet == null || !connectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
            {
                var oldDeviceConnectionParams = this.GetDeviceConnectionParams(deviceId);
                connectionParams.SnmpV3Password = oldDeviceConnectionParams.SnmpV3Password; //note: all the sensitive data now is encrypted in both cases (password was set or not)
            }
            // if CCRX Password has not changed in UI, don't update it in DB
            if (connectionParams.IsNewPasswordSet == null || !connectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
            {
                var oldDeviceConnectionParams = this.GetDeviceConnectionParams(deviceId);
                connectionParams.CommandCenterPassword = oldDeviceConnectionParams.CommandCenterPassword; //note: all the sensitive data now is encrypted in both cases (password was set or not)
            }

            // Whatever reached connectionParams at this point, new values or stored encrypted
            // ones, is written as is.
            return this.deviceDataAccess.UpdateDeviceConnectionParams(deviceId, connectionParams);
        }

        public DeviceConnectionParams GetDeviceConnectionParams(string deviceId)
        {
            return this.deviceDataAccess.GetDeviceConnectionParams(deviceId);
        }

        public IEnumerable<HyPASApplication> GetHyPASApplications(string deviceId)
        {
            return this.deviceDataAccess.GetHyPASApplications(deviceId);
        }

        public bool UpdateDeviceTags(string deviceId, IEnumerable<string> tags)
        {
            return this.deviceDataAccess.UpdateDeviceTags(deviceId, tags);
        }

        public List<Toners> GetTonerHistory(string deviceId, DataRange range)
        {
            return this.deviceDataAccess.GetTonerHistory(deviceId, range);
        }

        public async Task<IEnumerable<DeviceRow>> GetDevices(int viewId)
        {
            // A missing view gives null here, while the paged overload returns an empty page and
            // GetDeviceIdsForView throws.
            var view = await this.GetView(viewId);

            if (view == null)
            {
                this.log.LogWarning($"GetDevices(): View with ID = '{viewId}' is not found");

                return null;
            }

            this.log.LogDebug($"GetDevices(): View with ID = '{viewId}' is {view.ViewType}");

            // The selected names can include extra helper columns, such as IsLocalDeviceAgent or
            // ManagementStatus, that the view did not list.
            var columns = GetSelectColumns(view.Columns);

            var devices = this.deviceDataAccess.GetDevicesForView(view, columns);

            // view.Columns is passed, not the expanded list, so UpdateCalculatedColumns can tell
            // whether ManagementStatus was asked for or only added as a helper.
            this.UpdateCalculatedColumns(devices, view.Columns);

            return devices;
        }

        public async Task<int?> CreateDevicePropertiesTask(string deviceId, string createdByUserLogin, OperationType operationType, string parameters = null)
        {
            // The single id is wrapped in a one-element array so both overloads build the request
            // the same way.
            return await this.CreateDevicePropertiesTask(new[] { deviceId }, createdByUserLogin, operationType, parameters);
        }

        public async Task<int?> CreateDevicePropertiesTask(IEnumerable<string> deviceIds, string createdByUserLogin, OperationType operationType, string parameters = null)
        {
            // The task is given one operation type and goes to the task manager client. The
            // polling overloads below accept several operation types and use the polling manager.
            var scheduleTaskRequest = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(deviceIds, createdByUserLogin, new[] { operationType },
                parameters, false);
            var taskId = await this.taskClient.ScheduleTask(scheduleTaskRequest);

            return taskId;
        }

        public async Task<int?> CreateDevicePropertiesPollingTask(string deviceId, string createdByUserLogin, OperationType operationType, string parameters = null)
        {
            return await this.CreateDevicePropertiesPollingTask(new[] { deviceId }, createdByUserLogin, new[] { operationType }, parameters);
        }

        public async Task<int?> CreateDevicePropertiesPollingTask(string deviceId, string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null)
        {
            return await this.CreateDevicePropertiesPollingTask(new[] { deviceId }, createdByUserLogin, operationTypes, parameters);
        }

        public async Task<int?> CreateDevicePropertiesPollingTask(IEnumerable<string> deviceIds, string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null)
        {
            // The polling manager client is resolved from the container on every call rather than
            // held in a lazy field.
            var pollingManager = IoC.Instance().Get<IPollingManagerClient>();
            var scheduleTaskRequest = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(deviceIds, createdByUserLogin, operationTypes,
                parameters, false);
            var taskId = await pollingManager.ScheduleTask(scheduleTaskRequest);

            return taskId;
        }

        public async Task<DevicePage> GetDevices(int viewId, GetDevicesRequest request, string userLanguage)
        {
            var view = await this.GetView(viewId);

            // A missing view, or one with no columns, gives an empty page with TotalNumber 0, so
            // callers never see null here.
            if (view?.Columns == null)
            {
                this.log.LogWarning($"GetDevices(): View with ID = '{viewId}' is not found");

                return new DevicePage { Rows = new List<DeviceRow>(), TotalNumber = 0 };
            }

            this.log.LogDebug($"GetDevices(): View with ID = '{viewId}' is {view.ViewType}");

            var columns = GetSelectColumns(view.Columns);

            var pageResult = this.deviceDataAccess.GetDevicesForView(view, columns, request, userLanguage);

            this.UpdateCalculatedColumns(pageResult.Rows, view.Columns);

            return pageResult;
        }

        public async Task<DevicePage> GetDevices(int viewId, GetDevicesWithSpecificColumnsRequest request, string userLanguage)
        {
            var view = await this.GetView(viewId);

            // Columns come from the request, not the view, and the same request columns drive the
            // ServerUrl rewrite below. The view itself is not null-checked in this overload.
            var viewColumns = GetSelectColumns(request.Columns);

            var pageResult = this.deviceDataAccess.GetDevicesForView(view, viewColumns, request, userLanguage);

            this.UpdateCalculatedColumns(pageResult.Rows, request.Columns);

            return pageResult;
        }

        public DevicePage GetDeletedDevices(GetDevicesRequest request, string userLanguage)
        {
            // A fixed column set is used, and UpdateCalculatedColumns is not called, so any
            // ServerUrl value is returned as stored.
            var viewColumns = ColumnIdToDbNameConverter.DeletedDevicesColumns.Select(x => ColumnIdToDbNameConverter.Map[x]).ToList();

            return this.deviceDataAccess.GetDeletedDevices(viewColumns, request, userLanguage);
        }

        public IEnumerable<DevicePropertyRow> GetDevices(IEnumerable<string> deviceIds, IEnumerable<ColumnsTypes> columns)
        {
            return this.deviceDataAccess.GetDeviceProperties(deviceIds, columns);
        }

        public async Task<DevicePage> GetDevicesAllColumns(int viewId, GetDevicesRequest request, string userLanguage)
        {
            var view = await this.GetView(viewId);

            // Takes every ColumnsTypes value that has a database mapping, skipping the rest, with
            // no helper columns added and no ServerUrl rewrite.
            var columns = Enum.GetValues(typeof(ColumnsTypes)).Cast<ColumnsTypes>().Where(ColumnIdToDbNameConverter.Map.ContainsKey).Select(column => ColumnIdToDbNameConverter.Map[column]);

            var result = this.deviceDataAccess.GetDevicesForView(view, columns, request, userLanguage);

            return result;
        }

        public IEnumerable<PropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<DevicePropertiesEnum> propertyNames)
        {
            // A property without an entry in PropertyToDbColumnConverter.Map makes the indexer
            // throw when the query is enumerated.
            var dbColumns = propertyNames.Select(column => PropertyToDbColumnConverter.Map[column]);

            return this.deviceDataAccess.GetDeviceProperties(deviceIds, dbColumns);
        }

        public IEnumerable<DeviceBaseInfoLight> GetDeviceBaseInfoLight(IEnumerable<string> deviceIds)
        {
            // Materializes the ids into an array, so a lazy sequence is enumerated exactly once
            // here.
            return this.deviceDataAccess.GetDeviceBaseInfoLight(deviceIds.ToArray());
        }

        public async Task<IEnumerable<DeviceBaseInfoLight>> GetDeviceBaseInfoLight(int viewId)
        {
            var view = await this.GetView(viewId);
            // These six columns are the only ones read back below, so each returned row must carry
            // every one of them in Properties.
            var columns = new List<string>
            {
                ColumnIdToDbNameConverter.Map[ColumnsTypes.Modelname],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.BaseModelName],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.SerialNumber],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.IPAddress],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.IsLocalDeviceAgent],
                ColumnIdToDbNameConverter.Map[ColumnsTypes.Description]
            };
            var devices = this.deviceDataAccess.GetDevicesForView(view, columns);
            var result = new List<DeviceBaseInfoLight>();
            foreach (var device in devices)
            {
                // bool.TryParse ignores case and surrounding whitespace; an unparsable or null
                // value leaves isLocalDeviceAgent false.
                bool.TryParse(device.Properties[ColumnsTypes.IsLocalDeviceAgent].Value, out bool isLocalDeviceAgent);
                result.Add(new DeviceBaseInfoLight
                {
                    BaseModelName = device.Properties[ColumnsTypes.BaseModelName].Value,
                    DeviceId = device.DeviceId,
                    Description = device.Properties[ColumnsTypes.Description].Value,
                    IpAddress = device.Properties[ColumnsTypes.IPAddress].Value,
                    IsLocalDeviceAgent = isLocalDeviceAgent,
                    ModelName = device.Properties[ColumnsTypes.Modelname].Value,
                    SerialNumber = device.Properties[ColumnsTypes.SerialNumber].Value
                });
            }

            return result;
        }

        public IEnumerable<GroupedDevicesBaseInfoLight> GetDeviceGroupedInfoLight(IEnumerable<string> deviceIds, GroupType groupType)
        {
            IEnumerable<GroupedDevicesBaseInfoLight> result = null;
            // A GroupType value with no case here returns null instead of an empty list.
            switch (groupType)
            {
                case GroupType.DocumentBox:
                    result = this.GetDocumentBoxGroupedDeviceInfo(deviceIds);
                    break;
                case GroupType.None:
                    this.log.LogInformation("Empty groupType");
                    var rows = this.GetDeviceBaseInfoLight(deviceIds);
                    result = new List<GroupedDevicesBaseInfoLight>
                    {
                        new GroupedDevicesBaseInfoLight
                        {
                            // With no grouping, every device lands in one group under this fixed
                            // name.
                            GroupName = "Blank",
                            Devices = rows
                        }
                    };
                    break;
                case GroupType.BaseName:
                    // Grouping by base name is done in the data layer; document-box grouping below
                    // is done in memory.
                    result = this.deviceDataAccess.GetDeviceGroupedBaseInfo(deviceIds);
                    break;
            }
            return result;
        }

        public IEnumerable<DeviceBaseInfoLight> GetDeviceBaseInfoLight()
        {
            return this.deviceDataAccess.GetDeviceBaseInfoLight();
        }

        public bool DeleteDevices(IEnumerable<string> deviceIds)
        {
            return this.deviceDataAccess.DeleteDevicesById(deviceIds);
        }

        public bool RestoreDevices(IEnumerable<string> deviceIds)
        {
            return this.deviceDataAccess.RestoreDevicesById(deviceIds);
        }

        public DeviceHomePage GetDeviceHomePage(string deviceId)
        {
            var adaptorParams = this.deviceDataAccess.GetDeviceAdaptorParams(deviceId);
            // The scheme follows IsUseSSL and the host goes through GetIpForUrl, so a stored host
            // name throws instead of producing a link. An IPv4 address passes through unchanged,
            // while IpAddress in the result keeps the raw stored string, zone suffix included.
            var link = adaptorParams.IsUseSSL
                ? $"https://{this.GetIpForUrl(adaptorParams.IpAddress)}" :
                $"http://{this.GetIpForUrl(adaptorParams.IpAddress)}";

            return new DeviceHomePage
            {
                IsSupportSsl = adaptorParams.IsUseSSL,
                IpAddress = adaptorParams.IpAddress,
                Link = link
            };
        }

        public IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId)
        {
            return this.alertDataAccess.GetCurrentDeviceAlerts(deviceId);
        }

        public DeviceConsumables GetCurrentDeviceConsumables(string deviceId)
        {
            return this.deviceDataAccess.GetCurrentDeviceConsumables(deviceId);
        }

        public async Task<int> CreateSetDevicePropertiesTask(string[] deviceIds, string createdByUserLogin, SetDevicePropertiesRequest properties)
        {
            // Encryption changes the caller's request object in place before serialization, so the
            // JSON task payload carries only encrypted passwords.
            EncryptPasswords(properties.ConnectionParams);

            var data = JsonConvert.SerializeObject(properties);

            var result = await this.CreateDevicePropertiesTask(deviceIds, createdByUserLogin,
                OperationType.Device_UpdateProperties, data);

            // If the task client returns no id, .Value throws InvalidOperationException.
            return result.Value;
        }

        public async Task<int> CreateSetDevicePropertiesTask(int viewId, string createdByUserLogin, SetDevicePropertiesRequest properties)
        {
            EncryptPasswords(properties.ConnectionParams);

            var data = JsonConvert.SerializeObject(properties);

            // The view id goes into the request in place of a device list, and the task goes
            // straight to the task manager client.
            var requestModel = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(viewId, createdByUserLogin,
                new List<OperationType> { OperationType.Device_UpdateProperties }, data, false);

            var taskId = await this.taskClient.ScheduleTask(requestModel);

            return taskId;
        }

        public IEnumerable<DeviceBaseInfoLight> GetDeviceJalrovikOnlineBaseInfo()
        {
            return this.deviceDataAccess.GetDeviceJalrovikOnlineBaseInfo();
        }

        public bool DevicesExists()
        {
            return this.deviceDataAccess.DevicesExists();
        }

        public async Task<IEnumerable<string>> GetDeviceIdsForView(int viewId)
        {
            var view = await this.GetView(viewId);

            if (view == null)
            {
                // A missing view throws a plain Exception here, unlike the list methods, which
                // return null or an empty page.
                throw new Exception($"View {viewId} not found");
            }

            var deviceIds = this.deviceDataAccess.GetDeviceIdsForView(view);

            return deviceIds;
        }

        [Obsolete]
        public Task<DevicePage> GetDevicesDeprecated(int viewId, Utility.DomainModel.DeviceList.Deprecated.GetDevicesRequest request, string userLanguage)
        {
            // Converts the old request shape into the current GetDevicesRequest and delegates to
            // the paged GetDevices, so the view checks and the ServerUrl rewrite apply as usual.
            var searchRequest = new GetDevicesRequest()
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order,
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                // SearchColumns, Conditions and SearchValues are parallel lists read at the same
                // index. For example, columns [X, Y] with conditions [c0, c1], values [v0, v1] and
                // MatchAllCriteria false give filters X c0 v0 and Y c1 v1 joined by OR. Shorter
                // Conditions or SearchValues lists throw when ToList runs.
                List<Filter<SearchColumnTypes>> filters = request.SearchColumns.Select((t, i) => new Filter<SearchColumnTypes>()
                {
                    Property = t.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i],
                }).ToList();

                // With no search columns, SearchExpression stays unset and the request only pages
                // and sorts.
                searchRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.AND : ExpressionType.OR,
                    SearchType = SearchType.Classic,
                    Criterias = filters
                };
            }

            return this.GetDevices(viewId, searchRequest, userLanguage);
        }

        [Obsolete]
        public Task<DevicePage> GetDevicesDeprecated(int viewId, Utility.DomainModel.DeviceList.Deprecated.GetDevicesWithSpecificColumnsRequest request, string userLanguage)
        {
            // Same conversion as the overload above, but it also carries the requested column
            // list, so the specific-columns GetDevices overload runs.
            var getDevicesWithSpecificColumnsRequest = new Utility.DomainModel.DeviceList.RequestModels.GetDevicesWithSpecificColumnsRequest()
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order,
                Columns = request.Columns,
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                List<Filter<SearchColumnTypes>> filters = request.SearchColumns.Select((t, i) => new Filter<SearchColumnTypes>()
                {
                    Property = t.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i],
                }).ToList();

                getDevicesWithSpecificColumnsRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.AND : ExpressionType.OR,
                    SearchType = SearchType.Classic,
                    Criterias = filters
                };
            }

            return this.GetDevices(viewId, getDevicesWithSpecificColumnsRequest, userLanguage);
        }

        [Obsolete]
        public Task<DevicePage> SearchDevicesDeprecated(int viewId, AdvancedSearchRequest request, string userLanguage)
        {
            var searchRequest = new GetDevicesRequest()
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order,
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                // The advanced-search variants differ from the plain deprecated ones only in
                // tagging the expression as a BulkUpdate search instead of Classic.
                List<Filter<SearchColumnTypes>> filters = request.SearchColumns.Select((t, i) => new Filter<SearchColumnTypes>()
                {
                    Property = t.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i],
                }).ToList();

                searchRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.AND : ExpressionType.OR,
                    SearchType = SearchType.BulkUpdate,
                    Criterias = filters
                };
            }

            return this.GetDevices(viewId, searchRequest, userLanguage);
        }

        [Obsolete]
        public Task<DevicePage> SearchDevicesDeprecated(int viewId, AdvancedSearchWithSpecificColumnsRequest request, string userLanguage)
        {
            var searchRequest = new GetDevicesWithSpecificColumnsRequest()
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order,
                Columns = request.Columns,
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                List<Filter<SearchColumnTypes>> filters = request.SearchColumns.Select((t, i) => new Filter<SearchColumnTypes>()
                {
                    Property = t.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i],
                }).ToList();

                searchRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.AND : ExpressionType.OR,
                    SearchType = SearchType.BulkUpdate,
                    Criterias = filters
                };
            }

            return this.GetDevices(viewId, searchRequest, userLanguage);
        }

        [Obsolete]
        public Task<DevicePage> GetDevicesAllColumnsDeprecated(int viewId, Utility.DomainModel.DeviceList.Deprecated.GetDevicesRequest request, string userLanguage)
        {
            var searchRequest = new GetDevicesRequest()
            {
                PageNumber = request.PageNumber,
                DevicesPerPage = request.DevicesPerPage,
                SortColumn = request.SortColumn,
                Order = request.Order,
            };

            if (request.SearchColumns != null && request.SearchColumns.Any())
            {
                List<Filter<SearchColumnTypes>> filters = request.SearchColumns.Select((t, i) => new Filter<SearchColumnTypes>()
                {
                    Property = t.GetSearchExpressionColumn(),
                    Condition = request.Conditions[i],
                    Value = request.SearchValues[i],
                }).ToList();

                searchRequest.SearchExpression = new SearchExpression<SearchColumnTypes>()
                {
                    ExpressionType = request.MatchAllCriteria ? ExpressionType.AND : ExpressionType.OR,
                    SearchType = SearchType.Classic,
                    Criterias = filters
                };
            }

            // Delegates to GetDevicesAllColumns, so the converted search runs over every mapped
            // column with no ServerUrl rewrite.
            return this.GetDevicesAllColumns(viewId, searchRequest, userLanguage);
        }

        #region Helpers

        /// <summary>
        /// Makes an address usable as a URL host. Any zone suffix after '%' is dropped, and IPv6
        /// addresses are wrapped in brackets, so "fe80::1%eth0" becomes "[fe80::1]".
        /// IPAddress.Parse throws on anything that is not an address literal, which includes a host
        /// name.
        /// </summary>
        private string GetIpForUrl(string ip)
        {
            // Only the text before the first '%' is kept, whatever follows it.
            var zoneIndex = ip.IndexOf('%');
            if (zoneIndex >= 0)
            {
                ip = ip.Remove(zoneIndex);
            }

            // IPv4 literals pass through unchanged; only IPv6 gets brackets so the colons are not
            // read as a port separator.
            if (IPAddress.Parse(ip).AddressFamily == AddressFamily.InterNetworkV6)
            {
                ip = $"[{ip}]";
            }

            return ip;
        }

        private async Task<ViewModel> GetView(int viewId)
        {
            // The view data access and the app settings are resolved on every call, and the
            // configured FeatureSet is passed with the id. The lookup awaits nothing, so the
            // returned task is already complete.
            return IoC.Instance().Get<IViewDataAccess>().GetView(viewId, IoC.Instance().Get<IOptions<AppSettings>>().Value.FeatureSet);
        }

        /// <summary>
        /// A null connection block is skipped, so a properties request without connection changes
        /// serializes unchanged.
        /// </summary>
        private static void EncryptPasswords(UpdateDeviceConnectionParams connectionParams)
        {
            if (connectionParams != null)
            {
                // All three passwords are encrypted unconditionally, with no check of which ones
                // the user changed.
                connectionParams.LoginPassword = encryptor.Encrypt(connectionParams.LoginPassword);
                connectionParams.SnmpV3Password = encryptor.Encrypt(connectionParams.SnmpV3Password);
                connectionParams.CommandCenterPassword = encryptor.Encrypt(connectionParams.CommandCenterPassword);
            }
        }

        /// <summary>
        /// Turns column types into database names in input order and keeps duplicates. For example,
        /// [IPAddress, ServerUrl] gives the names for IPAddress, ServerUrl, IsLocalDeviceAgent and
        /// ManagementStatus, in that order.
        /// </summary>
        private static List<string> GetSelectColumns(IEnumerable<ColumnsTypes> columnsTypes)
        {
            var columnsNames = new List<string>();

            foreach (var columnsType in columnsTypes)
            {
                // A column type missing from ColumnIdToDbNameConverter.Map throws
                // KeyNotFoundException.
                columnsNames.Add(ColumnIdToDbNameConverter.Map[columnsType]);
            }

            // IsLocalDeviceAgent is added whenever the IP address is selected, unless it is
            // already present, so it is never listed twice.
            if (columnsNames.Contains(ColumnIdToDbNameConverter.Map[ColumnsTypes.IPAddress]) && !columnsNames.Contains(ColumnIdToDbNameConverter.Map[ColumnsTypes.IsLocalDeviceAgent]))
            {
                columnsNames.Add(ColumnIdToDbNameConverter.Map[ColumnsTypes.IsLocalDeviceAgent]);
            }

            //NDOP-1073
            if (columnsNames.Contains(ColumnIdToDbNameConverter.Map[ColumnsTypes.ServerUrl])
                    && !columnsNames.Contains(ColumnIdToDbNameConverter.Map[ColumnsTypes.ManagementStatus]))
            {
                // ManagementStatus is needed because UpdateCalculatedColumns uses it to decide
                // whether a ServerUrl link may be shown.
                columnsNames.Add(ColumnIdToDbNameConverter.Map[ColumnsTypes.ManagementStatus]);
            }

            return columnsNames;
        }

        /// <summary>
        /// Replaces each row's DORDALIXUrl value with a link built from the stored template, or with an
        /// empty string when the row's DORDALIXDevice value is not "True" or no usable template exists.
        /// Rows without a DORDALIXUrl entry are left alone, and null rows or rows without properties are
        /// skipped. A null rows argument throws.
        /// </summary>
        private void UpdateCalculatedColumns(IEnumerable<DeviceRow> rows, IEnumerable<ColumnsTypes> columns)
        {
            // Only rows are null-checked; a null columns argument fails on Contains below.
            if (rows == null)
            {
                throw new ArgumentNullException("rows");
            }

            // the url template is loaded from the database at most once per call
            string urlTemplate = null;
            // DORDALIXDevice may be present only because GetSelectColumns added it. When the caller did
            // not ask for DORDALIXDevice, the value is read and then removed from each row, so the
            // caller gets back only the columns it requested.
            bool isSelectedColumns = columns.Contains(ColumnsTypes.ManagementStatus);

            // Example: a row with ManagementStatus "True" and a template "…/{deviceId}" gets
            // ServerUrl "…/" plus its id, while a row with "False", or with no ManagementStatus
            // entry, gets an empty ServerUrl.
            foreach (var r in rows)
            {
                if (r != null && r.Properties != null)
                {
                    if (r.Properties.TryGetValue(ColumnsTypes.ServerUrl, out PropertyValue value))
                    {
                        bool isEnabledDevice = false;
                        if (r.Properties.TryGetValue(ColumnsTypes.ManagementStatus, out PropertyValue urlHasKFSMInstalled))
                        {
                            // The comparison is ordinal against bool.TrueString ("True"), so a
                            // stored "true" counts as not enabled.
                            isEnabledDevice = urlHasKFSMInstalled?.Value == bool.TrueString;

                            if (!isSelectedColumns)
                            {
                                // The helper column is removed only when the caller's columns did
                                // not include ManagementStatus, which keeps the row's columns in
                                // line with what the caller asked for.
                                r.Properties.Remove(ColumnsTypes.ManagementStatus);
                            }

                            // The template is fetched on the first enabled row only. A null result
                            // is stored as "", so there is no second fetch, and every later row
                            // gets an empty link.
                            if (urlTemplate == null && isEnabledDevice)
                            {
                                // NDOP-1100: load url template from db lazily
                                urlTemplate = this.lazyDORDALIXDevicePropertiesService.Value.GetDevicePropertiesUrlTemplate() ?? "";
                            }
                        }

                        // NDOP-1104: The DORDALIX Information link in device alert dialogue
                        value.Value = string.IsNullOrWhiteSpace(urlTemplate) || !isEnabledDevice ? "" : urlTemplate.Replace("{deviceId}", r.DeviceId);
                    }
                }
            }
        }

        /// <summary>
        /// Groups devices in memory by the device file their model resolves to through
        /// ModelHandler, so different models that share one file fall into one group.
        /// </summary>
        private IEnumerable<GroupedDevicesBaseInfoLight> GetDocumentBoxGroupedDeviceInfo(IEnumerable<string> deviceIds)
        {
            var rows = this.GetDeviceBaseInfoLight(deviceIds);
            var groups = new Dictionary<string, List<DeviceBaseInfoLight>>();
            foreach (var device in rows)
            {
                var model = device.BaseModelName ?? device.ModelName;
                // The base model name is preferred, as in GetDeviceImage. A null DevFile would
                // make ContainsKey throw ArgumentNullException.
                var hashKey = ModelHandler.getModelHandler().getModel(model).DevFile;
                if (!groups.ContainsKey(hashKey))
                {
                    groups.Add(hashKey, new List<DeviceBaseInfoLight>());
                }
                groups[hashKey].Add(device);
            }
            // Only the device lists are kept; the device-file keys are not returned to the caller.
            var list = groups.Select(kvPair => kvPair.Value);
            var result = new List<GroupedDevicesBaseInfoLight>();
            foreach (var infos in list)
            {
                // The group name lists each distinct model name once, in first-seen order. For
                // example, devices of models A, A and B sharing one file give the group name "A,
                // B".
                var groupName = string.Join(", ", infos.Select(r => r.ModelName).Distinct());
                result.Add(new GroupedDevicesBaseInfoLight
                {
                    GroupName = groupName,
                    Devices = infos
                });
            }
            return result;
        }

        #endregion
    }
}
