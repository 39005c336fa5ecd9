/*
 * Serves the HTTP API of the main service: device lists and details, device registration, firmware
 * download and upgrade, network discovery, per-device connection settings, login and logout, and
 * application information. Each action checks its route, query or body input, forwards the work to
 * IMainService, IDeviceDetailsInfoService or the firmware upgrade service, and turns the result or
 * a caught exception into an HTTP status code. The controller holds no state of its own beyond the
 * injected services, and the firmware upgrade service is also handed to the base controller.
 * Several endpoints form sequences around a task id: a discovery start returns an id that the
 * status, discovered-devices and cancel endpoints take, and a firmware download returns an id that
 * the firmware details endpoint takes. Starting a discovery also refreshes the system settings
 * from the app service and saves them to the database before any discovery task is created.
 */
using CALBETIA.Service.Main.Assets;
using CALBETIA.Service.Main.Models;
using CALBETIA.Service.Main.Models.Integration;
using CALBETIA.Service.Main.Services;
using CALBETIA.Service.Main.Services.Abstract;
using CALBETIA.Service.Main.Services.Settings;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Device;
using OBROVIK.Service.Device.Filters.Attribute;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Newtonsoft.Json;
using Swashbuckle.SwaggerGen.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace CALBETIA.Service.Main.Controllers
{
    /// <summary>
    /// Most actions follow the same pattern: reject bad input with 400, call one service method,
    /// and return 200 with its result. Failures are mapped to 400, 500 or a relayed upstream
    /// status, and the mapping differs from action to action, so check each one before assuming a
    /// status code.
    /// </summary>
    [ApplicationRoute(typeof(MainServiceDescriptor))]
    [UnhandledExceptionFilterAttribute(typeof(MainController))]
    public class MainController : MainWorkerController<MainController>
    {
        /// <summary>
        /// Handles most endpoints: device lists, registration, discovery, connection settings,
        /// login, logout and application info.
        /// </summary>
        private readonly IMainService _mainService;
        private readonly IDeviceDetailsInfoService _deviceDetailsInfoService;
        /// <summary>
        /// The same instance that the constructor passes to the base controller; here it handles
        /// firmware upgrade, package download and the file identifier lookup.
        /// </summary>
        private readonly IDrsFirmwareUpgradeService _adrsFirmwareUpgradeService;
        private readonly ILogger<MainController> _logger;

        /// <summary>
        /// The base controller receives the request container, the logger and the firmware upgrade
        /// service, and the remaining services are stored in fields for the actions below.
        /// </summary>
        public MainController(IRequestContainer requestContainer,
                                IFileStorage fileStorage,
                                IMainService mainService,
                                IDeviceDetailsInfoService deviceDetailsInfoService,
                                IDrsFirmwareUpgradeService drsFirmwareUpgradeService,
                                ILogger<MainController> logger)
            : base(requestContainer, logger, drsFirmwareUpgradeService)
        {
            _mainService = mainService;
            _deviceDetailsInfoService = deviceDetailsInfoService;
            _adrsFirmwareUpgradeService = drsFirmwareUpgradeService;
            _logger = logger;
        }

        /// <summary>
        /// Gets a information about printer.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">List of devices in designated format.</response> 
        [HttpGet, Route("devices/device-info")]
        [Produces(typeof(IEnumerable<DeviceInformationDetails>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceInformationDetails>))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetDeviceDetailsInfo([FromQuery]IEnumerable<string> deviceIds)
        {
            // Logged before validation, so a missing or empty id list still appears in the debug
            // log.
            _logger.LogDebug($"GetDeviceDetailsInfo({JsonHelpers.Serialize(deviceIds)}) started.");

            // Started before the try block so that the finally block can time every exit path,
            // including the early 400 return.
            Stopwatch stopWatch = Stopwatch.StartNew();
            try
            {
                // A null or empty id list gets 400, so the service is never called without ids.
                if (deviceIds == null || !deviceIds.Any())
                {
                    return BadRequest($"{nameof(deviceIds)} is null or empty");
                }

                // ToList turns the query-bound sequence into a concrete list, so the service gets
                // a fixed set of ids.
                var result = await _deviceDetailsInfoService.GetDeviceDetailsInfo(deviceIds.ToList());
                _logger.LogDebug($"GetDeviceDetailsInfo() returned {JsonHelpers.Serialize(result)}");
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Any service exception becomes a 500 with a fixed message, and the exception
                // details go only to the log.
                _logger.LogError($"GetDeviceDetailsInfo() failed. Exception: {ex}");
                return new ObjectResult("Can not retrieve device list.")
                {
                    StatusCode = (int)HttpStatusCode.InternalServerError
                };
            }
            finally
            {
                // The finally block runs after the return value is produced, so the execution time
                // is logged for the 200, the 400 and the 500 paths alike.
                stopWatch.Stop();
                _logger.LogDebug($"GetDeviceDetailsInfo() finished. Execution time: {stopWatch.ElapsedMilliseconds} ms.");
            }
        }

        /// <summary>
        /// Gets a information about printer without checking DORDALIX URL validity
        /// </summary>
        /// <returns></returns>
        /// <response code="200">List of devices in designated format.</response> 
        [HttpGet, Route("devices/device-info-no-url-check")]
        [Produces(typeof(IEnumerable<DeviceInformationDetails>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceInformationDetails>))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetDeviceDetailsInfoNoDordalixUrlCheck([FromQuery]IEnumerable<string> deviceIds)
        {
            _logger.LogDebug($"GetDeviceDetailsInfoNoDordalixUrlCheck({JsonHelpers.Serialize(deviceIds)}) started");

            Stopwatch stopWatch = Stopwatch.StartNew();
            // Each exit path assigns this variable before returning it, and the finally block
            // still logs the timing after any of those returns.
            IActionResult result = null;

            try
            {
                // Same rule as GetDeviceDetailsInfo: a null or empty id list gets 400 without
                // calling the service.
                if (deviceIds == null || !deviceIds.Any())
                {
                    result = BadRequest($"{nameof(deviceIds)} is null or empty");
                    return result;
                }

                // Same as GetDeviceDetailsInfo, except the service skips checking whether each
                // device's DORDALIX URL is valid.
                IEnumerable<DeviceInformationDetails> deviceInfo = await _deviceDetailsInfoService.GetDeviceDetailsInfoWithoutDordalixUrlChecks(deviceIds.ToList());

                _logger.LogDebug($"GetDeviceDetailsInfoNoDordalixUrlCheck() returned {JsonHelpers.Serialize(deviceInfo)}");

                result = Ok(deviceInfo);
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions map to the same 500 response and message as GetDeviceDetailsInfo, so
                // callers cannot tell the two endpoints apart on failure.
                _logger.LogError($"GetDeviceDetailsInfoNoDordalixUrlCheck() failed. Exception: {ex}");

                result = new ObjectResult("Can not retrieve device list.")
                {
                    StatusCode = (int)HttpStatusCode.InternalServerError
                };

                return result;
            }
            finally
            {
                stopWatch.Stop();
                _logger.LogDebug($"GetDeviceDetailsInfoNoDordalixUrlCheck() finished. Execution time: {stopWatch.ElapsedMilliseconds} ms.");
            }
        }

        /// <summary>
        /// Gets a information about all printers.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">List of devices in designated format.</response> 
        [HttpGet, Route("devices")]
        [Produces(typeof(IEnumerable<DeviceInformation>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceInformation>))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetDevices()
        {
            // There is no input to check and no try block, so any exception from the service
            // propagates out of this action.
            var result = await _mainService.GetDeviceInformation();
            _logger.LogDebug($"GetDevices() returned {JsonHelpers.Serialize(result)}");
            return Ok(result);
        }

        /// <summary>
        /// Opens the proxy settings dialog.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">True if the dialog was opened.</response> 
        [HttpGet, Route("proxy-settings-dialog")]
        [SwaggerResponse(HttpStatusCode.OK)]
        [Versions("v0.90")]
        public IActionResult OpenProxySetupDialog()
        {
            _logger.LogDebug("OpenProxySetupDialog() started");

            // The service's boolean outcome becomes the 200 body, so a dialog that fails to open
            // is still reported with status 200, carrying false.
            bool status = _mainService.OpenProxyDialog();
            return Ok(status);
        }

        /// <summary>
        /// Opens the URL in the browser.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">True if the browser was opened.</response> 
        [HttpGet, Route("open-url")]
        [SwaggerResponse(HttpStatusCode.OK)]
        [Versions("v0.90")]
        public IActionResult OpenUrl([FromQuery]string url)
        {
            _logger.LogDebug($"OpenUrl({url}) started");

            IActionResult result;
            if (Uri.TryCreate(url, UriKind.Absolute, out _))
            {
                bool status = _mainService.OpenBrowser(url);
                result = Ok(status);
            }
            else
            {
                // An invalid URL gets a 400 without a body, and the browser is not started.
                result = BadRequest();
            }
            return result;
        }

        /// <summary>
        /// Register printer in DORDALIX.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Id of DORDALIX task</response> 
        [HttpPost, Route("device-registration/dordalix/register-device")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.90")]
        public async Task<IActionResult> DordalixRegisterDevice([FromQuery]string[] deviceIds)
        {
            _logger.LogDebug($"DordalixRegisterDevice({JsonHelpers.Serialize(deviceIds)}) started");

            // Stays null until the try or catch block assigns it, and both of them always do
            // before the finally block reads it.
            ObjectResult result = null;
            try
            {
                // Validation failures are thrown rather than returned, so they end up in the catch
                // block below like any service error.
                if (deviceIds is null || !deviceIds.Any())
                {
                    throw new ArgumentException($"DordalixRegisterDevice({nameof(deviceIds)}) is null or empty");
                }

                // If any listed device is not supported, the whole request is rejected through the
                // same exception path, and nothing is registered.
                bool isValid = await _mainService.IsDevicesValid(deviceIds);
                if (!isValid)
                {
                    throw new Exception($"DordalixRegisterDevice({nameof(deviceIds)}) at lease one of devices is not supported");
                }

                string user = "admin";

                // A null task id means the service created no task. It becomes a 500 without an
                // exception, unlike the validation failures, which become 400.
                int? taskId = await _mainService.DordalixRegisterDevice(deviceIds, user);
                if (taskId.HasValue)
                {
                    result = Ok(taskId);
                }
                else
                {
                    result = new ObjectResult("Create Task failed") { StatusCode = (int)HttpStatusCode.InternalServerError };
                }
            }
            catch (Exception ex)
            {
                // Empty ids, unsupported devices and service exceptions all land here and share
                // one 400 response, so only the log shows which case happened.
                _logger.LogError($"DordalixRegisterDevice({nameof(deviceIds)}) failed. Exception: {ex.Message}, {ex.StackTrace}");
                result = BadRequest("Register device has failed");
            }
            finally
            {
                // The logged status code and value are taken from whichever result was produced:
                // 200 with the task id, 500, or 400.
                _logger.LogDebug($"DordalixRegisterDevice() returned {result.StatusCode} status code, {result.Value} value");
            }

            return result;
        }

        /// <summary>
        /// Updates the DORDALIX registration info of the Amazon DRS devices of a task.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Registration result</response> 
        [HttpPost, Route("device-registration/drs/register-device-in-dordalix/{taskId}")]
        [Produces(typeof(DrsRegisterDeviceInDordalixModel))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DrsRegisterDeviceInDordalixModel))]
        [Versions("v0.90")]
        public async Task<IActionResult> DrsRegisterDeviceInDordalix(int taskId)
        {
            _logger.LogDebug($"DrsRegisterDeviceInDordalix({JsonHelpers.Serialize(taskId)}) started");

            ObjectResult result = null;
            try
            {
                // The task id goes straight to the service. Unlike the progress and discovery
                // endpoints, it is not checked for being positive.
                DrsRegisterDeviceInDordalixModel returnValue =
                    await _mainService.DrsUpdateDordalixRegistrationInfo(taskId);
                result = Ok(returnValue);
            }
            catch (Exception ex)
            {
                _logger.LogError($"DrsRegisterDeviceInDordalix({taskId}) failed. Exception: {ex.Message}, {ex.StackTrace}");
                // The exception message is returned to the caller as the body of a 500 response.
                result = new ObjectResult(ex.Message) { StatusCode = (int)HttpStatusCode.InternalServerError };
            }
            finally
            {
                _logger.LogDebug($"DrsRegisterDeviceInDordalix() returned {result.StatusCode} status code");
            }

            return result;
        }

        /// <summary>
        /// Gets the operation progress report
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Operation progress</response> 
        [HttpGet, Route("task/operation-progress")]
        [Produces(typeof(OperationProgressResult))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OperationProgressResult))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetOperationProggress([FromQuery]int taskId)
        {
            _logger.LogDebug($"GetOperationProggress({taskId}) started");

            // Task ids start at 1: a value of 0 or -3 is logged as an error and gets 400 without
            // calling the service.
            if (taskId <= 0)
            {
                _logger.LogError($"GetOperationProggress({taskId}). Invalid {nameof(taskId)}");
                return BadRequest($"{nameof(taskId)} should be greater than 0");
            }

            // This call has no try block, so a service exception propagates out of the action
            // instead of becoming a status code here.
            var result = await _mainService.GetOperationProggress(taskId);
            _logger.LogDebug($"GetOperationProggress({taskId}) returned {JsonHelpers.Serialize(result)}");
            return Ok(result);
        }

        /// <summary>
        /// Logs in
        /// </summary>
        /// <returns>Login result</returns>
        /// <response code="200">Return login result</response> 
        [AllowAnonymous]
        [HttpPost, Route("login")]
        [Produces(typeof(LoginRequestResult))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(LoginRequestResult))]
        [Versions("v0.90")]
        public async Task<IActionResult> Login([FromBody]LoginRequest request)
        {
            // The AllowAnonymous attribute makes this action reachable without prior
            // authorization, because a caller must be able to log in first.
            try
            {
                LoginRequestResult result = await _mainService.Login(request);

                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError($"Login failed. Exception: {ex}");

                // The exception message is appended to the 500 body, so the caller sees why the
                // login failed.
                return new ObjectResult($"Login has failed. {ex.Message}")
                {
                    StatusCode = (int)HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// Logs out
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Successfuly logged out</response> 
        [AllowAnonymous]
        [HttpPost, Route("logout")]
        [Produces(typeof(bool))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(bool))]
        [Versions("v0.90")]
        public void Logout()
        {
            // The action returns nothing, so the response carries no body, whatever the service's
            // logout does.
            _logger.LogDebug("Logout() started");
            _mainService.Logout();
        }

        /// <summary>
        /// Upgrades printers by device ids.
        /// </summary>
        /// <returns>Task Id</returns>
        /// <response code="200">Return upgrade task Id</response> 
        [HttpPost, Route("devices/upgrade")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.90")]
        public async Task<IActionResult> UpgradeFirmware([FromQuery]string[] deviceIds)
        {
            _logger.LogDebug($"UpgradeFirmware({JsonHelpers.Serialize(deviceIds)}) started");

            // The id check runs before the try block, so an empty request gets 400 with its own
            // message and is not logged as a failure.
            if (deviceIds == null || !deviceIds.Any())
            {
                return BadRequest($"Device ids cannot be empty");
            }

            try
            {
                // The service returns the id of the upgrade task it scheduled, and that id becomes
                // the 200 body.
                var result = await _adrsFirmwareUpgradeService.UpgradeFirmware(deviceIds);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError($"UpgradeFirmware() failed. Exception occurred during downloading and scheduling firmware upgrade task. Details: {ex}");
                // Any failure while downloading or scheduling becomes a 400 carrying the exception
                // message, not a 500.
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Creates a firmware package download task
        /// </summary>
        /// <param name="modelName">Name of the package to be downloaded</param>
        /// <returns>Task Id</returns>
        /// <response code="200">Return Task Id</response> 
        [HttpPost, Route("firmwares/{modelName}/download")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.90")]
        public async Task<IActionResult> DownloadPackage(string modelName)
        {
            _logger.LogDebug($"DownloadPackage(\"{modelName}\") started");

            try
            {
                // The returned download task id is what GetDownloadFirmwareDetailsResult later
                // takes to look up the file identifier.
                var result = await _adrsFirmwareUpgradeService.CreateDownloadFirmwareTask(modelName);
                return Ok(result);
            }
            catch (ArgumentException aex)
            {
                // An ArgumentException gets a 400 with a fixed message, while the full exception
                // goes only to the log.
                _logger.LogError($"DownloadPackage() failed. Argument exception occurred during creating download firmware package task. Details: {aex}");
                return BadRequest($"Device ids cannot be empty");
            }
            catch (Exception ex)
            {
                _logger.LogError($"DownloadPackage() failed. Exception occurred during creating download firmware package task. Details: {ex}");
                // Any other exception becomes a 400 with the exception's own message.
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Gets unique file identifier
        /// </summary>
        /// <param name="taskId">Id of the download task to retrieve the unique file id</param>
        /// <returns>Unquie file identifier</returns>
        /// <response code="200">Return unique file id</response> 
        [HttpGet, Route("firmwares/details/{taskId}")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetDownloadFirmwareDetailsResult(int taskId)
        {
            // Stays null on failure, so the final debug line logs empty quotes whenever a catch
            // branch ran.
            string result = null;

            _logger.LogDebug($"GetDownloadFirmwareDetailsResult({taskId}) started");

            IActionResult response;
            try
            {
                // The task id is the one returned by DownloadPackage, and the service resolves it
                // to the downloaded file's unique identifier.
                result = await _adrsFirmwareUpgradeService.GetUniqueFileIdentifier(taskId);
                response = Ok(result);
            }
            catch (ArgumentException aex)
            {
                _logger.LogError($"GetDownloadFirmwareDetailsResult() failed. Argument exception occurred during getting firmware detail result. Details: {aex}");
                // Both catch branches give a 400 with the exception message; they differ only in
                // the log text.
                response = BadRequest(aex.Message);
            }
            catch (Exception ex)
            {
                _logger.LogError($"GetDownloadFirmwareDetailsResult() failed. Exception occurred during getting firmware detail result. Details: {ex}");
                response = BadRequest(ex.Message);
            }

            _logger.LogDebug($"GetDownloadFirmwareDetailsResult({taskId}) returned \"{result}\"");
            return response;
        }

        /// <summary>
        /// Start device discovery.
        /// </summary>
        /// <param name="discoverySettings">Discovery settings</param>
        /// <returns></returns>
        /// <response code="200">If success, returns task id of discovery task</response> 
        [HttpPost, Route("discovery-manager/discover")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.90")]
        public async Task<IActionResult> Discover([FromBody]DiscoverySettings discoverySettings)
        {
            // The settings are logged through Util.ToLog before the null check, so a missing body
            // still shows up in the log.
            _logger.LogDebug ($"Discover({Util.ToLog(discoverySettings)}) started");

            // A missing body gets 400 before any settings are fetched, so no settings request is
            // made for it.
            if (discoverySettings == null)
            {
                _logger.LogWarning($"{nameof(Discover)}(): Discovery settings are not specified.");
                return BadRequest("Discovery settings are not specified.");
            }

            // A new SettingsService is created on each call rather than injected. It fetches the
            // system settings from the app service and saves them to the database, and this
            // happens before the region and active-task checks.
            SettingsService settingsService = new SettingsService();
            SystemSettings systemSettings = await settingsService.GetFromAppServiceAndSaveToDb();

            // Null settings mean they could not be obtained, and the request gets 503 without
            // starting a discovery.
            if (systemSettings == null)
            {
                _logger.LogWarning($"Discover cannot get settings from JALROVIK Amazon DRS App");
                return new ObjectResult("Cannot get settings from JALROVIK Amazon DRS App")
                {
                    StatusCode = (int)HttpStatusCode.ServiceUnavailable,
                };
            }

            // The local settings may be null, and the null-conditional accesses below handle that
            // case.
            AppSettings localSettings = DrsHelper.GetAppSettings();

            // The region check applies only when the app service lists country codes. CountryCodes
            // is a string, so Contains is a substring test: with "US,CA" and a local code of "US"
            // the check passes, and with a missing local code it fails with 403.
            if (!string.IsNullOrEmpty(systemSettings.CountryCodes))
            {
                if (string.IsNullOrEmpty(localSettings?.CountryCode) || !systemSettings.CountryCodes.Contains(localSettings.CountryCode))
                {
                    _logger.LogWarning($"DRS App country codes are {systemSettings.CountryCodes} but SetupTool is {localSettings?.CountryCode}");
                    return new ObjectResult("Your region is not supported.")
                    {
                        StatusCode = (int)HttpStatusCode.Forbidden,
                    };
                }
            }

            // -1 means no discovery task is running, and any other value is the id of the running
            // task.
            var activeTaskId = _mainService.GetActiveDiscoveryTaskId();

            // Only one discovery may run at a time. A second request gets 409 with the running
            // task's id as the body, so the caller can poll or cancel that task instead.
            if (activeTaskId != -1)
            {
                logger.LogDebug($"Discover() failed. Can not start new discovery task because active discovery task is found with ID = {activeTaskId}");

                IActionResult result = new ObjectResult(activeTaskId)
                {
                    StatusCode = (int)HttpStatusCode.Conflict
                };

                return result;
            }

            IActionResult response = null;
            FailedHttpResponseException failedResponse = null;
            // A FailedHttpResponseException is only stored inside the catch block, and its
            // response is read and converted after the try block ends.
            try
            {
                var taskId = await _mainService.Discover(discoverySettings);
                response = Ok(taskId);
            }
            catch (FailedHttpResponseException httpEx)
            {
                failedResponse = httpEx;
            }
            catch (Exception ex)
            {
                // Any other exception becomes a 400 carrying the exception message.
                response = BadRequest(ex.Message);
            }

            // The upstream status code and body are passed through unchanged: an upstream 404 with
            // body "x" reaches the caller as 404 with "x", and a null upstream content gives a
            // null body.
            if (failedResponse != null)
            {
                string content = null;
                if (failedResponse.HttpResponseMessage.Content != null)
                {
                    content = await failedResponse.HttpResponseMessage.Content.ReadAsStringAsync();
                }

                response = new ObjectResult(content)
                {
                    StatusCode = (int)failedResponse.HttpResponseMessage.StatusCode
                };
            }

            return response;
        }

        /// <summary>
        /// Gets task status.
        /// </summary>
        /// <param name="taskId">Id of the discovery task</param>
        /// <returns></returns>
        /// <response code="200">If success, returns discovery status</response>
        [HttpGet, Route("discovery-manager/status/{taskId}")]
        [Produces(typeof(DiscoveryStatus))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DiscoveryStatus))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetDiscoveryTaskStatus(int taskId)
        {
            // A task id of 0 or less gets 400 and the service is not called.
            if (taskId <= 0)
            {
                _logger.LogWarning($"{nameof(GetDiscoveryTaskStatus)}(): Invalid {nameof(taskId)}");
                return BadRequest("Task Id should be greater than 0");
            }

            try
            {
                // Any exception from the status lookup becomes a 500 carrying the exception
                // message.
                var result = await _mainService.GetDiscoveryTaskStatus(taskId);
                _logger.LogDebug($"GetDiscoveryTaskStatus({taskId}) returned {JsonHelpers.Serialize(result)}");
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError($"GetDiscoveryTaskStatus() failed. Exception: {ex}");
                return new ObjectResult(ex.Message)
                {
                    StatusCode = (int)HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// Gets default discovery settings.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Default settings</response>
        [HttpGet, Route("discovery-manager/discovery-settings")]
        [Produces(typeof(DiscoverySettings))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DiscoverySettings))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetDiscoveryDefaultSettings()
        {
            // The service call is synchronous, and its settings object is returned as the 200 body
            // unchanged.
            var result = _mainService.GetDiscoveryDefaultSettings();
            return Ok(result);
        }

        /// <summary>
        /// Cancels discovery.
        /// </summary>
        /// <param name="taskId">Id of the discovery task</param>
        /// <returns></returns>
        /// <response code="200">Discovery cancelled</response>
        [HttpGet, Route("discovery-manager/cancel/{taskId}")]
        [SwaggerResponse(HttpStatusCode.OK)]
        [Versions("v0.90")]
        public async Task<IActionResult> CancelDiscovery(int taskId)
        {
            _logger.LogDebug($"CancelDiscovery({taskId}) started");

            // A task id of 0 or less gets 400 before anything is sent to the service.
            if (taskId <= 0)
            {
                _logger.LogWarning($"CancelDiscovery({taskId}): Invalid taskId");
                return BadRequest("Task Id should be greater than 0");
            }

            // The service answers with an HTTP response message, and its status code and body text
            // are passed through to the caller as they are. Exceptions from the call propagate out
            // of the action.
            var response = await _mainService.CancelDiscovery(taskId);

            string msg = null;
            if (response.Content != null)
            {
                msg = await response.Content.ReadAsStringAsync();
            }

            return new ObjectResult(msg)
            {
                StatusCode = (int)response.StatusCode
            };
        }

        /// <summary>
        /// Gets discovered devices.
        /// </summary>
        /// <param name="taskId">Id of the discovery task</param>
        /// <returns></returns>
        /// <response code="200">Ids of the discovered devices</response>
        [HttpGet, Route("discovery-manager/discovered-devices/{taskId}")]
        [Produces(typeof(IEnumerable<string>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<string>))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetDiscoveredDevices(int taskId)
        {
            _logger.LogDebug($"GetDiscoveredDevices({taskId}) started");
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            ObjectResult res = null;

            try
            {
                // The check sits inside the try block, so the finally block also logs the 400 case
                // with its status code and timing.
                if (taskId <= 0)
                {
                    _logger.LogWarning($"GetDiscoveredDevices({taskId}): Invalid taskId");
                    res = BadRequest("Task Id should be greater than 0");
                    return res;
                }

                var result = await _mainService.GetDiscoveredDevices(taskId);
                res = Ok(result);

            }
            catch (Exception ex)
            {
                // Any exception from the lookup becomes a 500 carrying the exception message.
                _logger.LogError("GetDiscoveredDevices. Exception: {0}", ex);
                res  = new ObjectResult(ex.Message)
                {
                    StatusCode = (int)HttpStatusCode.InternalServerError
                };
            }
            finally
            {
                watch.Stop();
                // Every path assigns res before this runs, so its status code is always available
                // to the log.
                _logger.LogDebug($"GetDiscoveredDevices({taskId}) returned {res.StatusCode} status code. Execution time {watch.ElapsedMilliseconds} ms");
            }

            return res;
        }

        /// <summary>
        /// Gets connection settings.
        /// </summary>
        /// <param name="deviceId">Id of the device</param>
        /// <returns>Connection settings of the device</returns>
        /// <response code="200">NodeParameters found</response>
        [HttpGet, Route("devices/{deviceId}/connection-settings")]
        [Produces(typeof(CommunicationSettings))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(CommunicationSettings))]
        [Versions("v0.90")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> GetConnectionSettings(string deviceId)
        {
            // An id that is null, empty or only whitespace gets 400 without calling the service.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest($"Invalid {nameof(deviceId)}.");
            }

            // The call is synchronous, and its result is logged and then returned as the 200 body
            // unchanged.
            var result = _mainService.GetConnectionSettings(deviceId);

            _logger.LogDebug($"GetConnectionSettings({deviceId}) returned {Util.ToLog(result)})");

            return Ok(result);
        }

        /// <summary>
        /// Updates connection settings.
        /// </summary>
        /// <param name="deviceId">Id of the device</param>
        /// <param name="connectionParams">Parameters</param>
        /// <returns></returns>
        /// <response code="200">Update succeeded</response>
        [HttpPut, Route("devices/{deviceId}/connection-settings")]
        [Produces(typeof(OkResult))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OkResult))]
        [Versions("v0.90")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> UpdateConnectionSettings(string deviceId, [FromBody]CommunicationSettings connectionParams)
        {
            _logger.LogDebug($"UpdateConnectionSettings({deviceId}, {Util.ToLog(connectionParams)}) started");

            // The checks run in order: device id first, then the body, then the database update,
            // and the first failure decides the response.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                _logger.LogError($"UpdateConnectionSettings({nameof(deviceId)}). Device is is null or empty");
                return BadRequest($"Invalid {nameof(deviceId)}.");
            }

            // A missing body or one that fails its own IsDataValid check gets 400, and nothing is
            // written.
            if (connectionParams == null || !connectionParams.IsDataValid())
            {
                _logger.LogWarning($"Updating Device Connection Params failed. Invalid request params");
                return BadRequest($"Invalid {nameof(connectionParams)}");
            }

            // The service reports a failed database update as false, which becomes a 500 rather
            // than an exception.
            if (!_mainService.UpdateConnectionSettings(deviceId, connectionParams))
            {
                _logger.LogError($"Updating Device Connection Params failed. Updating in DB was failed");
                return new ObjectResult("Updating was failed")
                {
                    StatusCode = (int)HttpStatusCode.InternalServerError
                };
            }

            return Ok();
        }

        /// <summary>
        /// UpdateDeviceRegistrationToRegisteredInAmazon.
        /// </summary>
        /// <param name="request"> UpdateDrsDeviceInfoRequest </param>
        /// <returns></returns>
        [HttpPut, Route("device-registration/drs/update-device")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.90")]
        public async Task<IActionResult> UpdateDeviceRegistrationToRegisteredInAmazon([FromBody] UpdateDrsDeviceInfoRequest request)
        {
            _logger.LogDebug($"UpdateDeviceRegistrationToRegisteredInAmazon({JsonHelpers.Serialize(request)}) started");

            // The service's boolean decides the result: true gives an empty 200, and false gives a
            // 400 with the text "UnknownError". Exceptions propagate out of the action.
            bool result = await _mainService.UpdateDeviceRegistrationToRegisteredInAmazon(request);
            if (result)
            {
                return Ok();
            }

            return new ObjectResult("UnknownError") { StatusCode = (int)HttpStatusCode.BadRequest };
        }

        /// <summary>
        /// Retrieves application information.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Return application information</response> 
        [HttpGet, Route("configuration/info")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.90")]
        public async Task<IActionResult> AppInfo()
        {
            try
            {
                // Any exception while gathering the application info becomes a 500 with the
                // exception message.
                var result = await _mainService.GetAppInfo();
                return Ok(result);
            }
            catch (Exception ex)
            {
                return new ObjectResult(ex.Message) { StatusCode = (int)HttpStatusCode.InternalServerError };
            }
        }

        /// <summary>
        /// Retrieves DRS details of the device.
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Return DRS details of the device</response> 
        [HttpGet, Route("devices/{serialNumber}/drs-detail")]
        [Produces(typeof(string))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [Versions("v0.90")]
        public async Task<IActionResult> GetDrsDetailPerDevice(string serialNumber)
        {
            // A serial number that is null, empty or whitespace gets 400 before the service is
            // called.
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                return BadRequest($"{nameof(serialNumber)} is null or empty");
            }

            try
            {
                var result = await _mainService.GetDrsDetailPerDevice(serialNumber);

                // A null result means the service has no DRS details for this serial number, which
                // is reported as 404 rather than as an error.
                if (result == null)
                {
                    return NotFound();
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                // Any exception from the lookup becomes a 500 carrying the exception message.
                return new ObjectResult(ex.Message) { StatusCode = (int)HttpStatusCode.InternalServerError };
            }
        }
    }
}
