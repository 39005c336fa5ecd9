/*
 * Routes the main service's calls to four back ends. Discovery calls go to the discovery service,
 * whose endpoint is looked up through the registry client on each call. Connection settings and
 * device lists come from the two data-access objects. Task details come from the task manager
 * client, and registration and log-in calls go to the DRS app through DrsPostHelper. DrsPostHelper
 * holds one static access token, which Login sets and Logout drops, so every instance sends the
 * same token. DORDALIX registration runs in steps: DordalixRegisterDevice creates a task and
 * returns its id, then DrsUpdateDordalixRegistrationInfo reads the task's device operations and
 * reports the devices that succeeded to the DRS app.
 */
namespace CALBETIA.Service.Main.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;
    using CALBETIA.Service.Main.Assets;
    using CALBETIA.Service.Main.Assets.Converters;
    using CALBETIA.Service.Main.Assets.DataAccess.Abstract;
    using CALBETIA.Service.Main.Models;
    using CALBETIA.Service.Main.Models.Enums;
    using CALBETIA.Service.Main.Models.Integration;
    using CALBETIA.Service.Main.Services.Abstract;
    using CALBETIA.Service.Main.Services.LocalPrintersFinder;
    using CALBETIA.Service.Main.Services.Settings;
    using Microsoft.Extensions.Logging;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.Utility.Communication.Clients.Abstract;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.Communication.Routes;
    using OBROVIK.Utility.DomainModel.Auth;
    using OBROVIK.Utility.DomainModel.Discovery;
    using OBROVIK.Utility.DomainModel.RegisterDevice;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    /// <summary>
    /// The main service: discovery through the discovery service, connection settings and device
    /// information from the database, DORDALIX registration through the device registration service,
    /// and the calls to the Amazon DRS app.
    /// </summary>
    public sealed class MainService : IMainService
    {
        /// <summary>
        /// Answers device lookups by address or id, reads device information and deletes stored
        /// discovery tasks and devices.
        /// </summary>
        private readonly ICalbetiaMainDataAccess _calbetiaMainDataAccess;
        private readonly IDeviceDataAccess _deviceDataAccess;
        /// <summary>
        /// Resolves service endpoints by name; every route built here asks it again rather than
        /// keeping an endpoint.
        /// </summary>
        private readonly IRegistryClient _registryClient;
        /// <summary>
        /// Gives task details, which hold both the scheduled targets of a discovery task and the
        /// per-device operations of a registration task.
        /// </summary>
        private readonly ITaskManagerClient _taskManagerClient;
        private readonly ILogger<MainService> _logger;

        public MainService(
            ICalbetiaMainDataAccess calbetiaMainDataAccess,
            IDeviceDataAccess deviceDataAccess,
            IRegistryClient registryClient,
            ITaskManagerClient taskManagerClient,
            ILogger<MainService> logger)
        {
            _calbetiaMainDataAccess = calbetiaMainDataAccess;
            _deviceDataAccess = deviceDataAccess;
            _registryClient = registryClient;
            _taskManagerClient = taskManagerClient;
            _logger = logger;
        }

        #region Discovery

        /// <summary>
        /// With SearchPcPrinters the addresses of this computer's TCP/IP printers are searched too.
        /// </summary>
        public async Task<int> Discover(DiscoverySettings discoverySettings)
        {
            // Util.Convert builds the discovery request; when SearchPcPrinters is set, only its
            // address list is changed afterwards.
            var discoveryDetails = Util.Convert(discoverySettings);
            if (discoverySettings.SearchPcPrinters)
            {
                // Addresses that were already given are kept, and a missing list counts as empty,
                // so then only the local printer addresses are searched.
                var addresses = discoveryDetails.ByAddresses?.Addresses ?? Enumerable.Empty<string>();
                // Union drops duplicates, so an address that was both given and found locally is
                // searched once; for example {a} with local {a, b} gives {a, b}.
                discoveryDetails.ByAddresses = new ByAddresses
                {
                    Addresses = addresses.Union(new LocalPritnerIpFinder().Find()).ToList()
                };
            }

            var route = await GetDiscoveryRoute(Discovery.Discover);
            return await Util.PostRequest<int, DiscoveryDetails>(route, discoveryDetails);
        }

        public int GetActiveDiscoveryTaskId()
        {
            // The method is synchronous, so it blocks on .Result both for the route lookup and for
            // the answer.
            return PostHelper.GetRequest<int>(GetDiscoveryRoute(Discovery.ActiveTaskId).Result).Result;
        }

        public async Task<HttpResponseMessage> CancelDiscovery(int taskId)
        {
            // The response is handed back undisposed, so the caller owns it and must dispose it.
            return await PostHelper.GetRequestAsStream(await GetDiscoveryRoute(Discovery.cancel, taskId.ToString()));
        }

        public async Task<DiscoveryStatus> GetDiscoveryTaskStatus(int taskId)
        {
            var result = await PostHelper.GetRequest<DiscoveryStatus>(await GetDiscoveryRoute(Discovery.DiscoveryStatus, taskId.ToString()));
            _logger.LogDebug($"GetDiscoveryTaskStatus({taskId}) returned {Util.ToString(result)}");
            return result;
        }

        public DiscoverySettings GetDiscoveryDefaultSettings()
        {
            // When the discovery service gives no defaults, the method returns null rather than
            // empty settings.
            var details = PostHelper.GetRequest<DiscoveryDetails>(GetDiscoveryRoute(Discovery.DefaultSettings).Result).Result;
            if (details == null)
            {
                return null;
            }

            // Copies only the label, the three kinds of target and the converted connection
            // parameters.
            return new DiscoverySettings
            {
                Label = details.Label,
                ByLocalNetwork = details.ByLocalNetwork,
                ByAddresses = details.ByAddresses,
                ByRangesAddresses = details.ByRangesAddresses,
                CommunicationSetting = ConverterRepository.CommunicationSettingConverter.Convert(details.DeviceConnectionParams)
            };
        }

        /// <summary>
        /// The devices stored at the addresses (or host names) that the discovery task searched.
        /// </summary>
        public async Task<IEnumerable<string>> GetDiscoveredDevices(int taskId)
        {
            // The searched addresses are not stored separately; they are read back from the JSON
            // definition that the task was scheduled with.
            var taskDetails = await _taskManagerClient.GetTaskDetails(taskId);
            var definitions = taskDetails?.TaskDetails?.JsonDefinitions;
            if (string.IsNullOrEmpty(definitions))
            {
                // A missing task, missing details or an empty definition all end here instead of
                // giving an empty list.
                throw new InvalidOperationException($"Unable to retrieve the targets of task {taskId}");
            }

            // Each target of the scheduled request is an address or host name; a definition
            // without targets passes null on to data access.
            var addresses = definitions.CreateFromJsonString<ScheduleTaskRequest>()?.Targets?.Select(t => t.Target).ToList();
            // A null answer from data access becomes an empty sequence.
            return _calbetiaMainDataAccess.GetDeviceIds(addresses) ?? Enumerable.Empty<string>();
        }

        public void DeleteDiscoveryTasks()
        {
            _calbetiaMainDataAccess.DeleteDiscoveryTasks();
        }

        private async Task<string> GetDiscoveryRoute(string route, string resourceId = null)
        {
            var service = await _registryClient.GetService(Discovery.MainRout);
            // resourceId, such as a task id, is joined into the route on the resolved endpoint.
            return MainServiceRoutes.GetRoute(service.ServiceEndpoint.ToString(), route, resourceId);
        }

        #endregion

        #region Devices

        public CommunicationSettings GetConnectionSettings(string deviceId)
        {
            return ConverterRepository.CommunicationSettingConverter.Convert(_deviceDataAccess.GetDeviceConnectionParams(deviceId));
        }

        /// <summary>
        /// The settings hold the SNMP part only; the stored port, log-in and passwords stay.
        /// </summary>
        public bool UpdateConnectionSettings(string deviceId, CommunicationSettings communicationSettings)
        {
            // The converted parameters carry only what the settings hold, so the fields below are
            // copied from the stored record to keep them; with no stored record they stay as the
            // converter left them.
            var connectionParams = ConverterRepository.CommunicationSettingConverter.Convert(communicationSettings);
            var stored = _deviceDataAccess.GetDeviceConnectionParams(deviceId);
            if (stored != null)
            {
                connectionParams.TcpPort = stored.TcpPort;
                connectionParams.AuthenticationType = stored.AuthenticationType;
                connectionParams.LoginUserName = stored.LoginUserName;
                connectionParams.LoginPassword = stored.LoginPassword;
                connectionParams.CommandCenterPassword = stored.CommandCenterPassword;
                connectionParams.SnmpV3ContextName = stored.SnmpV3ContextName;
            }

            // The success flag comes straight from data access.
            return _deviceDataAccess.UpdateDeviceConnectionParams(deviceId, connectionParams);
        }

        public Task<IEnumerable<DeviceInformation>> GetDeviceInformation()
        {
            // Data access is synchronous, so its result is wrapped in a finished task.
            return Task.FromResult(_calbetiaMainDataAccess.GetDeviceInformation());
        }

        /// <summary>
        /// True when every device is stored and its model is one the DRS app supports.
        /// </summary>
        public Task<bool> IsDevicesValid(string[] deviceIds)
        {
            // The supported models come from the settings stored in the database, not from the DRS
            // app; with none stored, no device's model can match.
            var supportedModels = new SettingsService().GetFromDb<List<SupportedModel>>(SettingsService.AmazonDrsSupportedModelsKey)
                ?? new List<SupportedModel>();
            var devices = _calbetiaMainDataAccess.GetDeviceInformation(deviceIds).ToList();

            // The stored device count must equal the count of distinct ids; for example, ids a and
            // b with only a stored give 1 against 2 and false. Model names match by ordinal,
            // case-sensitive comparison.
            return Task.FromResult(devices.Count == deviceIds.Distinct().Count()
                && devices.All(d => supportedModels.Any(m => string.CompareOrdinal(m.ModelName, d.ModelName) == 0)));
        }

        public void DeleteDevices()
        {
            _calbetiaMainDataAccess.DeleteDevices();
        }

        #endregion

        #region Desktop

        public bool StartProcess(string fileName, string arguments)
        {
            try
            {
                // With UseShellExecute the shell opens documents, settings pages and URLs as well
                // as programs, and OpenProxyDialog and OpenBrowser depend on that.
                Process.Start(new ProcessStartInfo(fileName, arguments ?? string.Empty) { UseShellExecute = true });
                return true;
            }
            catch (Exception ex)
            {
                // A failure to start is logged and turned into false instead of throwing.
                _logger.LogError($"StartProcess({fileName}) failed. Exception: {ex.Message}");
                return false;
            }
        }

        public bool OpenProxyDialog()
        {
            // Windows 10 opens its proxy settings page directly; other versions need the page's
            // full path, and with no path the method returns false without starting anything.
            if (OSHelper.IsWindows10(Environment.OSVersion.Version))
            {
                return StartProcess(SettingsPageWindows10.Proxy, null);
            }

            var page = SettingsPageWindowsHelper.GetPageFullPath(SettingsPageWindows.NetworkProxy);
            return page != null && StartProcess(page, null);
        }

        public bool OpenBrowser(string url)
        {
            return StartProcess(url, null);
        }

        #endregion

        #region Registration

        /// <summary>
        /// Creates the DORDALIX registration task of the device registration service with the DORDALIX
        /// address and credentials of the DRS app's settings.
        /// </summary>
        public async Task<int?> DordalixRegisterDevice(string[] deviceIds, string createdByUserLogin)
        {
            // The DORDALIX address and credentials come only from the DRS app's settings, so
            // without them no task can be built.
            var systemSettings = await new SettingsService().GetFromAppService();
            if (systemSettings == null)
            {
                throw new InvalidOperationException("Cannot get settings from the DRS app");
            }

            // Decrypt's result is not used; the fields read below belong to this same object after
            // the call.
            EncryptorHelper.Decrypt(systemSettings);
            var request = Util.CreateScheduleTaskDeviceRegistrationRequest(new RegisterDevicesInfo
            {
                ServerUrl = systemSettings.DORDALIXUri,
                AccessCode = systemSettings.DORDALIXAccessCode,
                Username = systemSettings.DORDALIXUser,
                Password = systemSettings.DORDALIXPassword
            });

            var service = await _registryClient.GetService(DeviceRegistrationRoutes.Type);
            // Each id is escaped and sent as its own deviceIds parameter; for example, ids a and b
            // give deviceIds=a&deviceIds=b.
            var query = string.Join("&", deviceIds.Select(id => $"deviceIds={Uri.EscapeDataString(id)}"));
            var url = $"{MainServiceRoutes.GetRoute(service.ServiceEndpoint.ToString(), DeviceRegistrationRoutes.Register)}?{query}";

            using (var response = await PostHelper.PostRequest(url, request))
            {
                var content = await response.Content.ReadAsStringAsync();
                _logger.LogDebug($"DordalixRegisterDevice() by {createdByUserLogin}: {(int)response.StatusCode} {content}");
                // Only a success answer whose body parses as an int gives the task id; any other
                // answer gives null, and its status and body are in the debug log.
                return response.IsSuccessStatusCode && int.TryParse(content, out var taskId) ? taskId : (int?)null;
            }
        }

        /// <summary>
        /// The devices whose registration operations of the task all succeeded are reported to the DRS app
        /// as registered in DORDALIX; the others fail.
        /// </summary>
        public async Task<DrsRegisterDeviceInDordalixModel> DrsUpdateDordalixRegistrationInfo(int taskId)
        {
            var taskDetails = await _taskManagerClient.GetTaskDetails(taskId);
            if (taskDetails?.DeviceOperations == null)
            {
                throw new InvalidOperationException($"Task {taskId} is not found");
            }

            // A device counts as succeeded only when it has at least one operation and all of them
            // succeeded; an empty list is excluded because All is true on an empty list. For
            // example, Succeed and Succeed pass, while Succeed with any other status fails.
            var succeeded = taskDetails.DeviceOperations
                .Where(d => d.OperationDetails != null && d.OperationDetails.Any() && d.OperationDetails.All(o => o.Status == OperationStatus.Succeed))
                .Select(d => d.DeviceId)
                .ToList();

            // The result starts with one entry per succeeded id, in the state the DRS app update
            // left it.
            var result = await DrsUpdateDeviceRegistrationToRegisteredInDORDALIX(succeeded);
            // Every device of the task that is not in the succeeded list is appended as failed in
            // DORDALIX.
            result.Devices.AddRange(taskDetails.DeviceOperations
                .Where(d => !succeeded.Contains(d.DeviceId))
                .Select(d => new DrsRegisterDeviceInDordalix(d.DeviceId) { Result = DrsUpdateDeviceRegistrationState.FailedRegisterInDordalix }));

            return result;
        }

        /// <summary>
        /// An answer that the device is already registered counts as success.
        /// </summary>
        public async Task<DrsRegisterDeviceInDordalixModel> DrsUpdateDeviceRegistrationToRegisteredInDORDALIX(IEnumerable<string> deviceIds)
        {
            // Every id gets one entry, starting as failed to update in the DRS app; it becomes
            // Success only when the device is stored and the app accepts the update.
            var result = new DrsRegisterDeviceInDordalixModel { Devices = new List<DrsRegisterDeviceInDordalix>() };
            var ids = deviceIds.ToList();
            // The database is not queried for an empty list.
            var devices = ids.Any() ? _calbetiaMainDataAccess.GetDeviceInformation(ids).ToList() : new List<DeviceInformation>();

            foreach (var deviceId in ids)
            {
                // An id with no stored device keeps its failed state, and nothing is sent for it.
                var device = devices.FirstOrDefault(d => d.DeviceId == deviceId);
                var registration = new DrsRegisterDeviceInDordalix(deviceId) { Result = DrsUpdateDeviceRegistrationState.FailedUpdateStatusInDrs };
                if (device != null)
                {
                    using (var response = await DrsPostHelper.SendAsync(HttpMethod.Post, AmazonDrsUrl.UpdateStatusRegisteredInDordalix, device))
                    {
                        var message = await response.Content.ReadAsStringAsync();
                        // An answer that the device is already registered counts as success, so
                        // repeating the update for a device does not fail it.
                        if (response.IsSuccessStatusCode || Util.IsAreadyRegisteredStateDrsAppMessage(message))
                        {
                            registration.Result = DrsUpdateDeviceRegistrationState.Success;
                            // The cached device information kept under the serial number is
                            // cleared once the state has changed.
                            CacheHelper.ClearDeviceInfoValues(device.SerialNumber);
                        }
                        else
                        {
                            _logger.LogWarning($"Updating the DRS app status of {deviceId} failed: {(int)response.StatusCode} {message}");
                        }
                    }
                }

                // Entries are added in input order, so the result follows the order of deviceIds.
                result.Devices.Add(registration);
            }

            return result;
        }

        public async Task<bool> UpdateDeviceRegistrationToRegisteredInAmazon(UpdateDrsDeviceInfoRequest request)
        {
            using (var response = await DrsPostHelper.SendAsync(HttpMethod.Post, AmazonDrsUrl.UpdateStatusRegisteredInAmazon, request))
            {
                _logger.LogDebug($"UpdateDeviceRegistrationToRegisteredInAmazon({request}) answered {(int)response.StatusCode}");
                // A failure status gives false instead of throwing.
                return response.IsSuccessStatusCode;
            }
        }

        public async Task<DrsDevicePartial> GetDrsDetailPerDevice(string serialNumber)
        {
            try
            {
                // The serial number fills the route's resource id.
                return await DrsPostHelper.RequestAsync<DrsDevicePartial>(HttpMethod.Get, AmazonDrsUrl.DrsDetailPerDevice, null, serialNumber);
            }
            catch (HttpRequestException ex) when (ex.StatusCode == HttpStatusCode.NotFound)
            {
                // Only a 404, for a serial number the app does not know, becomes null; other
                // failure statuses and network errors still throw.
                return null;
            }
        }

        #endregion

        #region Authentication

        /// <summary>
        /// Logs in to the DRS app; its access token is kept for the later requests.
        /// </summary>
        public async Task<LoginRequestResult> Login(LoginRequest request)
        {
            using (var response = await DrsPostHelper.SendAsync(HttpMethod.Post, AmazonDrsUrl.Login, request))
            {
                var content = await response.Content.ReadAsStringAsync();
                // A failure status throws with the app's body before any token is kept, so a
                // failed log-in leaves the held token unchanged.
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"The DRS app answered {(int)response.StatusCode}: {content}");
                }

                // When the answer has no token cookie, KeepAccessToken returns false, which is
                // ignored here; the body is still parsed.
                DrsPostHelper.KeepAccessToken(response);
                return content.CreateFromJsonString<LoginRequestResult>();
            }
        }

        public async Task Logout()
        {
            using (await DrsPostHelper.SendAsync(HttpMethod.Post, AmazonDrsUrl.Logout))
            {
                // The token is dropped and the cache is cleared whatever status the log-out
                // answers with; if the send itself throws, both steps are skipped.
                DrsPostHelper.ForgetAccessToken();
                CacheHelper.Clear();
            }
        }

        #endregion

        #region Tasks and configuration

        public async Task<OperationProgressResult> GetOperationProggress(int taskId)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager);
            // The task id is joined into the operation progress route on the task manager's
            // endpoint.
            return await PostHelper.GetRequest<OperationProgressResult>(
                TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), TaskRoutes.OperationProgressRoute, taskId.ToString()));
        }

        /// <summary>
        /// The country code is supported when the DRS app lists none or lists the local one.
        /// </summary>
        public async Task<AppInfoResponse> GetAppInfo()
        {
            var localSettings = DrsHelper.GetAppSettings();
            var systemSettings = await new SettingsService().GetFromAppService();
            EncryptorHelper.Decrypt(systemSettings);

            // DORDALIX is asked about only when the DRS app answered with settings; a failed
            // request leaves it false and logs a warning.
            var dordalixAvailable = false;
            if (systemSettings != null)
            {
                try
                {
                    dordalixAvailable = await DrsHelper.IsDordalixAvailable(_logger);
                }
                catch (HttpRequestException ex)
                {
                    _logger.LogWarning($"GetAppInfo() cannot tell whether DORDALIX is available: {ex.Message}");
                }
            }

            // The local code is checked with Contains against the app's list string. An empty list
            // accepts any code, even a missing one, while an unreachable app gives false; for
            // example, list "US,DE" with local "DE" gives true.
            var countryCode = localSettings?.CountryCode;
            return new AppInfoResponse
            {
                DrsAppConnection = systemSettings != null,
                DordalixAppConnection = dordalixAvailable,
                AmazonDrsAppUrl = localSettings?.AmazonDrsAppUrl,
                Version = ApplicationInformation.Version,
                CountryCode = countryCode,
                AdrsAppVersion = systemSettings?.Version,
                IsCountryCodeSupported = systemSettings != null && (string.IsNullOrEmpty(systemSettings.CountryCodes)
                    || (!string.IsNullOrEmpty(countryCode) && systemSettings.CountryCodes.Contains(countryCode))),
                LwaClientId = systemSettings?.LwaClientId,
                LwaClientSecret = systemSettings?.LwaClientSecret
            };
        }

        #endregion
    }
}
