/*
 * Exposes the HTTP endpoints for devices: reading details, alerts, counters, certificates, images
 * and histories, listing devices by view or page, queuing refresh and update tasks, editing
 * descriptions, tags and connection settings, and deleting or restoring devices. Almost every
 * action checks its input, logs, then delegates to the injected IDeviceService and wraps the
 * result in an ObjectResult, OkResult, or a 400 or 500 result. Actions that queue work return the
 * service's task id and pass it the caller's login from the authentication context. Toner levels
 * go through ConvertTonerLevelForUI before they leave, paged queries carry the first
 * Accept-Language entry, and device existence is held in IMemoryCache for five seconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using OBROVIK.Service.Device.Filters.Attribute;
using OBROVIK.Service.Device.Services.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Device.Examples;
using OBROVIK.Utility.Common.DocumentationExamples.Device;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Device;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Service.Device.Filters.Abstract;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.RequestModels;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Worker.Device.Controllers;
using OBROVIK.Worker.Device.Services;
using Swashbuckle.SwaggerGen.Annotations;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Deprecated = OBROVIK.Utility.DomainModel.DeviceList.Deprecated;
#pragma warning disable CS1591

namespace OBROVIK.Service.Device.Controllers
{
    /// <summary>
    /// The base type takes the request container, worker service and logger from the constructor
    /// and supplies the logger field that every action writes to; the exception-filter attribute is
    /// given this controller's own type.
    /// </summary>
    [ApplicationRoute(typeof(DeviceServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(DeviceController))]
    public class DeviceController : DeviceWorkerController<DeviceController>
    {
        /// <summary>
        /// Key of the single IMemoryCache entry that DevicesExists reads and writes; because it is
        /// a public constant, code outside this class that shares the cache can refer to the same
        /// entry.
        /// </summary>
        public const string DevicesExistsCacheKey = "DevicesExists";

        /// <summary>
        /// Backend for nearly every action here; most of its calls are synchronous, and only the
        /// task-creating and view-based calls are awaited.
        /// </summary>
        private readonly IDeviceService deviceService;
        /// <summary>
        /// Used only by DeleteDevices and RestoreDevices to record failure and per-device success
        /// events under the caller's login.
        /// </summary>
        private readonly IAuditLogManager auditLogManager;

        /// <summary>
        /// Holds only the DevicesExists answer, under DevicesExistsCacheKey.
        /// </summary>
        private readonly IMemoryCache _memoryCache;

        /// <summary>
        /// Not constructor-injected: the filter service is resolved from the IoC singleton on the
        /// first read of filterService, and that instance is reused for the rest of this controller
        /// instance's life. Only the two supported-functionality actions read it, so other requests
        /// never resolve it.
        /// </summary>
        private readonly Lazy<IDeviceFilterService> lazyFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();
        protected IDeviceFilterService filterService { get { return lazyFilterService.Value; } }

        // ReSharper disable once SA1201
        public DeviceController(IDeviceService deviceService, IDeviceWorkerService workerService, IRequestContainer requestContainer, ILogger<DeviceController> _logger, IAuditLogManager auditLogSessionManager, IMemoryCache memoryCache)
            : base(requestContainer, workerService, _logger)
        {
            this.deviceService = deviceService;
            auditLogManager = auditLogSessionManager;
            this._memoryCache = memoryCache;
        }

        /// <summary>
        /// Resfresh the device general information
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/general-info/refresh")]
        [Produces(typeof(int?))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int?))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> RefreshGeneralInfo(string deviceId)
        {
            logger.LogDebug("RefreshGeneralInfo. DeviceId - {0}", deviceId);

            // Queues one polling task that carries both DatabaseSynchronization and
            // AbortAllOperations, with no extra argument; whatever nullable id the service
            // returns, null included, becomes the response body unchanged.
            int? taskId = await deviceService.CreateDevicePropertiesPollingTask(deviceId, HttpContext.Authentication.GetUserLogin(), new[] { OperationType.DatabaseSynchronization, OperationType.AbortAllOperations }, null);

            logger.LogDebug("RefreshGeneralInfo. taskId - {0}", taskId);

            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Resfresh the statuses of the selected devices
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/status/refresh")]
        [Produces(typeof(int?))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int?))]
        [DeviceStatus(nameof(deviceIds))]
        public async Task<IActionResult> RefreshDeviceStatuses([FromQuery][Required]string[] deviceIds)
        {
            Thread.Sleep(5000);

            Random rnd = new Random();
            int taskId = rnd.Next(1000, 2000);

            logger.LogDebug("RefreshDeviceStatuses. taskId - {0}", taskId);

            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Get devices information
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/columns/info")]
        [Produces(typeof(IDictionary<string, DeviceStatus>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IDictionary<string, DeviceStatus>))]
        [DeviceStatus(nameof(deviceIds))]
        public async Task<IActionResult> GetDeviceStatuses([FromQuery][Required]string[] deviceIds, [FromBody, Required]IEnumerable<ColumnsTypes> columns)
        {
            // An empty column list is rejected before any device lookup, so the service is never
            // asked for zero columns; a null body takes the same path.
            if (columns == null || !columns.Any())
            {
                return new BadRequestObjectResult("columns is null or empty");
            }
            // Device ids are joined with commas only for the debug log, so ["a","b"] is logged as
            // "a,b".
            logger.LogDebug("GetDeviceStatuses. DeviceIds - {0}", string.Join(",", deviceIds));

            // Nothing in this action is awaited, so it runs synchronously and returns an already
            // completed task; the result maps device ids to status data for the requested columns
            // only.
            return new ObjectResult(deviceService.GetDevices(deviceIds, columns));
        }

        /// <summary>
        /// Get device general information
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/general-info")]
        [Produces(typeof(DeviceProperties))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeviceProperties))]
        [SwaggerResponseExamples(typeof(DeviceProperties), typeof(DevicePropertiesExample))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> GetGeneralInfo(string deviceId)
        {
            logger.LogDebug("Getting General Device Information. DeviceId - {0}", deviceId);

            // The properties come back as stored; only the toner values are rewritten in place for
            // display before serialization.
            DeviceProperties jsonResult = deviceService.GetDeviceProperties(deviceId);

            // The null-conditional chain hands null to the converter when the properties, their
            // BaseInfo or the Toners are missing, and the converter then returns at once, so a
            // missing record still yields an ObjectResult (possibly with a null body) instead of
            // an exception.
            ConvertTonerLevelForUI(jsonResult?.BaseInfo?.Toners);

            return new ObjectResult(jsonResult);
        }

        /// <summary>
        /// Rewrites the five consumable levels of one object in place through the int? overload;
        /// the same object is then serialized, so no copy is returned. Used by GetGeneralInfo,
        /// GetTonersHistory and GetDeviceConsumables.
        /// </summary>
        private static void ConvertTonerLevelForUI(DeviceConsumables toners)
        {
            if (toners == null)
            {
                return;
            }

            // Example: Black -2, Yellow 40, Magenta -1, Cyan -3, Waste null become Black 5, Yellow
            // 40, Magenta null, Cyan null, Waste null.
            toners.Black = ConvertTonerLevelForUI(toners.Black);
            toners.Yellow = ConvertTonerLevelForUI(toners.Yellow);
            toners.Magenta = ConvertTonerLevelForUI(toners.Magenta);
            toners.Cyan = ConvertTonerLevelForUI(toners.Cyan);
            toners.Waste = ConvertTonerLevelForUI(toners.Waste);
        }

        /// <summary>
        /// Maps one stored level to the value shown: -1 and -3 become null, -2 becomes 5, and
        /// everything else, including 0, 100 and null, passes through unchanged. For a null input,
        /// the comparisons with -1, -2 and -3 are all false under lifted int? equality, so null
        /// falls through to the final return.
        /// </summary>
        private static int? ConvertTonerLevelForUI(int? value)
        {
            if (value == -1 || value == -3)
            {
                return null;
            }
            if (value == -2)
            {
                return 5;
            }
            return value;
        }

        /// <summary>
        /// Resfresh the device alerts
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/alerts/refresh")]
        [Produces(typeof(int?))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int?))]
        [DeviceStatus(nameof(deviceId), allowedOperatingState: true, allowedPowerState: true, allowedServiceState: true)]
        public async Task<IActionResult> RefreshAlerts(string deviceId)
        {
            // The stopwatch times only the queuing call, not the device work it starts; the
            // elapsed seconds are logged at debug level.
            var stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            logger.LogDebug("RefreshAlerts. DeviceId - {0}", deviceId);

            // Passes a single operation type where RefreshGeneralInfo passes an array. Unlike
            // GetGeneralInfo, this action's status attribute sets all three allowed-state flags to
            // true.
            var taskId = await deviceService.CreateDevicePropertiesPollingTask(deviceId, HttpContext.Authentication.GetUserLogin(), OperationType.Alerts, null);

            logger.LogDebug("RefreshAlerts. taskId - {0}", taskId);

            stopWatch.Stop();
            logger.LogDebug($"RefreshAlerts time={stopWatch.Elapsed.TotalSeconds}");


            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Get the device alerts
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/alerts/log")]
        [Produces(typeof(IEnumerable<DeviceAlertViewModel>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceAlertViewModel>))]
        [SwaggerResponseExamples(typeof(IEnumerable<DeviceAlertViewModel>), typeof(DeviceAlertViewModelCollectionExample))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> GetAlerts(string deviceId)
        {
            // The alert log is read synchronously from the service and returned as is, with the
            // time taken logged in seconds.
            var stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            logger.LogDebug("Getting Device Alerts. DeviceId - {0}", deviceId);
            var jsonResult = deviceService.GetDeviceAlerts(deviceId);
            logger.LogDebug("Getting Device Alerts successful");
            stopWatch.Stop();
            logger.LogDebug($"GetAlerts time={stopWatch.Elapsed.TotalSeconds}");

            return new ObjectResult(jsonResult);
        }

        /// <summary>
        /// Queue a polling task for the device counters
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/counters/refresh")]
        [Produces(typeof(int?))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int?))]
        [DeviceStatus(nameof(deviceId), allowedOperatingState: true, allowedPowerState: true, allowedServiceState: true)]
        public async Task<IActionResult> RefreshCounters(string deviceId)
        {
            var stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            // Start and finish stamps use the server's local clock in year-month-day
            // hour:minute:second.millisecond form, which lets log readers see queuing latency next
            // to the stopwatch total.
            logger.LogDebug("RefreshCounters. DeviceId - {0}, Start time - {1}", deviceId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            // Queues a counters-only polling task; this action's status attribute allows the same
            // three states as RefreshAlerts.
            var taskId = await deviceService.CreateDevicePropertiesPollingTask(deviceId, HttpContext.Authentication.GetUserLogin(), OperationType.Counters, null);

            logger.LogDebug("RefreshCounters. taskId - {0}, Finish time - {1}", taskId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            stopWatch.Stop();
            logger.LogDebug($"RefreshCounters time={stopWatch.Elapsed.TotalSeconds}");


            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Queue a polling task for the device certificate colection
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/certificates/refresh")]
        [Produces(typeof(int?))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int?))]
        [DeviceStatus(nameof(deviceId), allowedOperatingState: true, allowedPowerState: false, allowedServiceState: false)]
        public async Task<IActionResult> RefreshCertificates(string deviceId)
        {
            // The status attribute on this action sets only allowedOperatingState to true, and
            // power and service to false, so it is narrower than the alerts and counters
            // refreshes.
            var stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            logger.LogDebug("RefreshCertificates. DeviceId - {0}, Start time - {1}", deviceId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            int? taskId;
            try
            {
                // Calls CreateDevicePropertiesTask, not the polling variant used by the alert and
                // counter refreshes, with the DeviceCertificates operation and no extra argument.
                taskId = await deviceService.CreateDevicePropertiesTask(deviceId, HttpContext.Authentication.GetUserLogin(), OperationType.DeviceCertificates, null);
            }
            catch (Exception ex)
            {
                // Any exception is logged as three separate error entries (message, stack trace,
                // inner exception) and turned into a 500 whose body is the fixed label string; the
                // return happens before the stopwatch is stopped, so no timing line is logged on
                // failure.
                logger.LogError($"RefreshCertificates(): device ID = {deviceId}; Exception Message: {ex.Message}");
                logger.LogError($"RefreshCertificates(): device ID = {deviceId}; Exception Stack Trace: {ex.StackTrace}");
                logger.LogError($"RefreshCertificates(): device ID = {deviceId}; Exception Inner Exception: {ex.InnerException}");

                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }

            logger.LogDebug("RefreshCertificates. taskId - {0}", taskId);

            stopWatch.Stop();
            logger.LogDebug($"RefreshCertificates time={stopWatch.Elapsed.TotalSeconds}");


            // On success the body is the nullable task id, and null is passed through unchanged.
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Get the device certificates
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/certificates/")]
        [Produces(typeof(IEnumerable<DeviceCertificate>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceCertificate>))]
        [SwaggerResponseExamples(typeof(IEnumerable<DeviceCertificate>), typeof(DeviceCertificatesExample))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> GetCertificates(string deviceId)
        {
            var stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            logger.LogDebug("GetCertificates. DeviceId - {0}", deviceId);

            // Certificates come from stored data; this call queues no task, so callers see
            // whatever the last certificate refresh collected.
            var jsonResult = deviceService.GetDeviceCertificates(deviceId);

            stopWatch.Stop();
            logger.LogDebug($"GetCertificates time={stopWatch.Elapsed.TotalSeconds}");

            return new ObjectResult(jsonResult);
        }

        /// <summary>
        /// Updates the device description
        /// </summary>
        /// <returns></returns>
        [HttpPut]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/description")]
        [Produces(typeof(HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK)]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> UpdateDescription([FromRoute]string deviceId, [FromQuery]string description)
        {
            logger.LogDebug("Updating Device Description. DeviceId - {0}, description - {1}", deviceId, description);

            // The lifted comparison is false for a null description, so null passes through to the
            // service. A 256-character text is accepted and 257 is rejected; the 400 body is just
            // the parameter name "description".
            if (description?.Length > 256)
            {
                logger.LogWarning("Updating Device Description failed. Invalid request parameters - description");
                return new BadRequestObjectResult(nameof(description));
            }

            // The service reports success as a bool; false becomes a 500 with a plain-text body
            // rather than an exception.
            bool updateResult = deviceService.UpdateDeviceDescription(deviceId, description);
            if (!updateResult)
            {
                logger.LogWarning("Updating Device Description failed. Updating in DB was failed");
                return new ObjectResult("Updating was failed") { StatusCode = 500 };
            }

            logger.LogDebug("Updating Device Description successful");


            return new OkResult();
        }

        /// <summary>
        /// Updates the device location
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/location")]
        [Produces(typeof(int?))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int?))]
        [DeviceStatus(nameof(deviceId), allowedOperatingState: true)]
        public async Task<IActionResult> UpdateLocation([FromRoute]string deviceId, [FromQuery]string location)
        {
            logger.LogDebug("Updating Device Location. DeviceId - {0}, description - {1}", deviceId, location);

            // A location must be at most 256 characters and plain ASCII: the ASCII round trip
            // turns every non-ASCII character into '?', so "Büro" comes back as "B?ro", differs
            // from the input, and is rejected. A null location skips both checks.
            if (location != null && (location.Length > 256 || location != System.Text.Encoding.ASCII.GetString(System.Text.Encoding.ASCII.GetBytes(location))))
            {
                logger.LogWarning("Updating Device Location failed. Invalid request parameters - location");
                return new BadRequestObjectResult(nameof(location));
            }

            int? taskId;
            try
            {
                // The location travels as the task's extra argument, which the other task-creating
                // calls in this controller leave null; the change is queued, not written directly.
                taskId = await deviceService.CreateDevicePropertiesTask(deviceId, HttpContext.Authentication.GetUserLogin(), OperationType.DeviceLocation, location);
            }
            catch (Exception ex)
            {
                // Failures are logged as three error lines and reported as a 500 with the same
                // fixed label body that RefreshCertificates uses.
                logger.LogError($"UpdateLocation() : Exception Message {ex.Message}");
                logger.LogError($"UpdateLocation() : Exception Stack Trace {ex.StackTrace}");
                logger.LogError($"UpdateLocation() : Exception Inner Exception {ex.InnerException}");

                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }

            logger.LogDebug("UpdateLocation. taskId - {0}", taskId);

            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Updates the device connection params
        /// </summary>
        /// <returns></returns>
        [HttpPut]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/connection-settings")]
        [Produces(typeof(OkResult))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OkResult))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> UpdateConnectionSettings(string deviceId, [FromBody]DeviceConnectionParams connectionParams)
        {
            logger.LogDebug("Updating Device Connection Params. DeviceId - {0}, Params - {1}", deviceId, connectionParams);
            // A missing body or one that fails its own IsValidData check is rejected with 400
            // before anything is written.
            if (connectionParams == null || !connectionParams.IsValidData())
            {
                logger.LogWarning("Updating Device Connection Params failed. Invalid request params");
                return new BadRequestObjectResult("Invalid request params");
            }

            // Unlike the location update, connection parameters are written synchronously through
            // the service, not queued as a task; a false result becomes a 500.
            bool updateResult = deviceService.UpdateDeviceConnectionParams(deviceId, connectionParams);
            if (!updateResult)
            {
                logger.LogWarning("Updating Device Connection Params failed. Updating in DB was failed");
                return new ObjectResult("Updating was failed") { StatusCode = 500 };
            }

            logger.LogDebug("Updating Device Connection Params successful");


            return new OkResult();
        }

        /// <summary>
        /// Get the device connection params
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/connection-settings")]
        [Produces(typeof(DeviceConnectionParams))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeviceConnectionParams))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> GetConnectionSettings(string deviceId)
        {
            logger.LogDebug("Getting Device Connection Params. DeviceId - {0}", deviceId);

            // A null result is treated as a storage failure and reported as 500, not 404.
            DeviceConnectionParams connectionParams = deviceService.GetDeviceConnectionParams(deviceId);
            if (connectionParams == null)
            {
                logger.LogWarning("Getting Device Connection Params from DB was failed");
                return new ObjectResult("Getting Device Connection Params failed") { StatusCode = 500 };
            }

            logger.LogDebug("Getting Device Connection Params successful");

            return new ObjectResult(connectionParams);
        }

        /// <summary>
        /// Updates the device tags
        /// </summary>
        /// <returns></returns>
        [HttpPut]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/tags")]
        [Produces(typeof(OkResult))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(OkResult))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> UpdateTags(string deviceId, [FromBody]DeviceTags tags)
        {
            logger.LogDebug("Updating Device Tags. DeviceId - {0}, Params - {1}", deviceId, tags);
            // The whole DeviceTags model is validated, but only its Tags collection is passed on.
            if (tags == null || !tags.IsValidData())
            {
                logger.LogWarning("Updating Device Tags failed. Invalid request model");
                return new BadRequestObjectResult("Invalid request params");
            }

            bool updateResult = deviceService.UpdateDeviceTags(deviceId, tags.Tags);
            if (!updateResult)
            {
                logger.LogWarning("Updating Device Tags failed. Updating in DB was failed");
                return new ObjectResult("Updating was failed") { StatusCode = 500 };
            }

            logger.LogDebug("Updating Device Tags successful");

            return new OkResult();
        }

        //get devices
        [HttpGet]
        [AllowAnonymous] // the task manager resolves a view's devices through it, server to server, with no session
        [Versions(new[] { "v0.8" })]
        [Route("devices")]
        [Produces(typeof(IEnumerable<DeviceRow>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceRow>))]
        public async Task<IActionResult> GetDevices([FromQuery] int viewId)
        {
            // A missing viewId query parameter binds to 0 and so is rejected here together with
            // negative ids, e.g. "devices" or "devices?viewId=-1" both give 400.
            if (viewId <= 0)
            {
                logger.LogDebug($"GetDevices(): Invalid view ID: view ID = {viewId}");
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting devices for view by view ID = {viewId}");
            // Returns every row of the view without paging, unlike the POST overloads that take a
            // GetDevicesRequest.
            var result = await deviceService.GetDevices(viewId);

            // A null result from the service is replaced by an empty list, so the caller receives
            // an empty array rather than a null body.
            var rows = result ?? new List<DeviceRow>();

            logger.LogDebug($"GetDevices(): {rows.Count()} devices found for view with ID = {viewId}");

            return new ObjectResult(rows);
        }

        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/image")]
        [Produces(typeof(FileStream))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(FileStream))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> GetImage(string deviceId)
        {
            logger.LogDebug("GetImage() deviceId: {0}", deviceId);
            // The service returns a stream, and its Length is read for the log before it is handed
            // on.
            var image = deviceService.GetDeviceImage(deviceId);

            logger.LogDebug("Returning device image stream size={0}", image.Length);

            // FileStreamResult writes the stream to the response and disposes it afterwards; the
            // content type is always image/jpg, whatever bytes the stream holds.
            return new FileStreamResult(image, "image/jpg");
        }

        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{viewId}")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        public async Task<IActionResult> GetDevices(int viewId, [FromBody] GetDevicesRequest request)
        {
            // Both a non-positive view id and a request whose IsValid returns false give the same
            // 400 message; the paging fields are logged only after the check passes.
            if (viewId <= 0 || !request.IsValid())
            {
                logger.LogWarning($"GetDevices(): Unable to load devices for view with ID = {viewId}: invalid request parameters");
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting devices for view by view ID = {viewId}. PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");
            // The first Accept-Language entry goes to the service with the request, alongside the
            // page number and page size from the body.
            string language = GetRequestLanguage();
            var devicePage = await deviceService.GetDevices(viewId, request, language);

            // Rows.Count() and TotalNumber are logged separately, so the log shows the size of
            // this page next to the view's full total.
            logger.LogDebug($"GetDevices(): {devicePage.Rows.Count()} devices found for view with ID = {viewId} (TotalNumber = {devicePage.TotalNumber}). PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");
            return new ObjectResult(devicePage);
        }

        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{viewId}/selected-columns")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        public async Task<IActionResult> GetDevices(int viewId, [FromBody] GetDevicesWithSpecificColumnsRequest request)
        {
            // Same checks and response as the paged GetDevices, but with no logging; the request
            // model chooses which columns the rows carry.
            if (viewId <= 0 || !request.IsValid())
            {
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            string language = GetRequestLanguage();
            var devicePage = await deviceService.GetDevices(viewId, request, language);
            return new ObjectResult(devicePage);
        }

        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/deleted")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        public IActionResult GetDeletedDevices([FromBody] GetDevicesRequest request)
        {
            // Deleted devices are not tied to a view, so only the request model is checked. The
            // literal "deleted" segment is matched ahead of the POST "devices/{viewId}" template.
            if (!request.IsValid())
            {
                logger.LogWarning("GetDevices(): Unable to load deleted devices: invalid request parameters");
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting deleted devices. PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");
            string language = GetRequestLanguage();
            // A synchronous service call; this action is not async.
            var devicePage = deviceService.GetDeletedDevices(request, language);

            logger.LogDebug($"GetDevices(): {devicePage.Rows.Count()} deleted devices found (TotalNumber = {devicePage.TotalNumber}). PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");
            return new ObjectResult(devicePage);
        }

        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{viewId}/all-columns")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        public async Task<IActionResult> GetDevicesAllColumns(int viewId, [FromBody] GetDevicesRequest request)
        {
            // Same validation as the paged GetDevices; the service fills every column of the rows
            // instead of a chosen set.
            if (viewId <= 0 || !request.IsValid())
            {
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            string language = GetRequestLanguage();
            var devicePage = await deviceService.GetDevicesAllColumns(viewId, request, language);
            return new ObjectResult(devicePage);
        }

        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/toners/log")]
        [Produces(typeof(List<Toners>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<Toners>))]
        [SwaggerResponseExamples(typeof(List<Toners>), typeof(TonersCollectionExample))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> GetTonersHistory(string deviceId, [FromQuery] DataRange range)
        {
            logger.LogDebug("GetTonersHistory() deviceId: {0}", deviceId);
            // DataRange is bound from the query string and passed through to the service without
            // checks.
            var tonersHistory = deviceService.GetTonerHistory(deviceId, range);
            // The method group resolves to the DeviceConsumables overload, the only one applicable
            // to a list element, so each history entry has its toner levels rewritten in place
            // before serialization.
            tonersHistory.ForEach(ConvertTonerLevelForUI);
            return new ObjectResult(tonersHistory);
        }

        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{deviceId}/counters/log")]
        [Produces(typeof(List<DeviceCounters>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<DeviceCounters>))]
        [DeviceStatus(nameof(deviceId))]
        public async Task<IActionResult> GetDeviceCountersHistory(string deviceId, [FromQuery] DataRange range)
        {
            logger.LogDebug("GetTonersHistory() deviceId: {0}", deviceId);

            List<DeviceCounters> history;
            try
            {
                // Only this read is guarded; any exception becomes a 500 whose body includes the
                // device id and the exception message.
                history = deviceService.GetDeviceCountersHistory(deviceId, range);
            }
            catch (Exception ex)
            {
                logger.LogError($"GetDeviceCountersHistory(): device ID: [{deviceId}]: Exception Message {ex.Message}");
                logger.LogError($"GetDeviceCountersHistory(): device ID: [{deviceId}]: Exception Stack Trace {ex.StackTrace}");
                logger.LogError($"GetDeviceCountersHistory(): device ID: [{deviceId}]: Exception Inner Exception {ex.InnerException}");
                return new ObjectResult($"Get Device Counters History Failed. Device ID - {deviceId}. Reason: {ex.Message}")
                {
                    StatusCode = 500
                };
            }

            return new ObjectResult(history);
        }

        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/properties")]
        [AllowAnonymous] // the firmware upgrade service and its worker read them server to server, with no session
        [Produces(typeof(IEnumerable<PropertyRow>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<PropertyRow>))]
        [SwaggerResponseExamples(typeof(IEnumerable<PropertyRow>), typeof(PropertyRowCollectionExample))]
        public async Task<IActionResult> GetDeviceProperties([FromBody] DevicePropertiesRequest request)
        {
            // Three checks run in order, each with its own 400 message: a missing body, then an
            // empty DeviceIds, then an empty Properties. The service is reached only when at least
            // one id and one property name are given.
            if(request == null)
                return new BadRequestObjectResult("Request cannot be empty");
            var deviceIds = request.DeviceIds;
            if (!deviceIds.Any())
            {
                this.logger.LogDebug("GetDeviceProperties() Empty required parameter deviceIds");
                return new BadRequestObjectResult("Device ids cannot be empty");
            }
            var properties = request.Properties;
            if (!properties.Any())
            {
                this.logger.LogDebug("GetDeviceProperties() Empty required parameter properties");
                return new BadRequestObjectResult("Properties cannot be empty");
            }

            // Returns the requested property values for the requested devices in one call, unlike
            // the single-device GetGeneralInfo.
            return new ObjectResult(deviceService.GetDeviceProperties(deviceIds, properties));
        }

        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/baseinfo")]
        [AllowAnonymous] // the task manager reads the devices of a task's details server to server, with no session
        [Produces(typeof(IEnumerable<DeviceBaseInfoLight>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceBaseInfoLight>))]
        [SwaggerResponseExamples(typeof(IEnumerable<DeviceBaseInfoLight>), typeof(DeviceBaseInfoLightCollectionExample))]
        [DeviceStatus(nameof(deviceIds))]
        public async Task<IActionResult> GetDeviceBaseInfo([FromBody] IEnumerable<string> deviceIds)
        {
            // An empty id list gives 400; otherwise the light base info for those ids comes
            // straight from the service.
            if (!deviceIds.Any())
            {
                return new BadRequestObjectResult("Device ids cannot be empty");
            }

            return new ObjectResult(deviceService.GetDeviceBaseInfoLight(deviceIds));
        }

        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/baseinfo/view")]
        [Produces(typeof(IEnumerable<DeviceBaseInfoLight>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceBaseInfoLight>))]
        [SwaggerResponseExamples(typeof(IEnumerable<DeviceBaseInfoLight>), typeof(DeviceBaseInfoLightCollectionExample))]
        [ValidateView(nameof(viewId))]
        public async Task<IActionResult> GetViewDeviceBaseInfo([FromQuery][Required] int viewId)
        {
            // The view id is checked by the ValidateView attribute, not in the body; the service
            // call is awaited.
            return new ObjectResult(await deviceService.GetDeviceBaseInfoLight(viewId));
        }

        [HttpPost]
        [Versions(new[] { "v0.8" })]
        [Route("devices/baseinfo/grouped")]
        [Produces(typeof(IEnumerable<IEnumerable<DeviceBaseInfoLight>>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<IEnumerable<DeviceBaseInfoLight>>))]
        [DeviceStatus(nameof(deviceIds))]
        public async Task<IActionResult> GetDevicesGroupedInfo([FromBody, Required] IEnumerable<string> deviceIds, [FromQuery] GroupType groupType = GroupType.None)
        {
            // An empty list is rejected before grouping; when groupType is absent from the query,
            // it defaults to GroupType.None.
            if (!deviceIds.Any())
            {
                return new BadRequestObjectResult("Device ids cannot be empty");
            }
            try
            {
                // The nested result holds one inner sequence per group, as the declared response
                // type shows.
                var grouped = deviceService.GetDeviceGroupedInfoLight(deviceIds, groupType);
                return new ObjectResult(grouped);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // Only ArgumentOutOfRangeException from grouping is caught, and it becomes 404
                // with a fixed message; any other exception is not caught here.
                logger.LogError($"Exception while getting device firmware for group: {ex}");
                return new NotFoundObjectResult("Device groups can not be retrieved");
            }
        }

        //Get Base Info
        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/baseinfo/all")]
        [Produces(typeof(IEnumerable<DeviceBaseInfoLight>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceBaseInfoLight>))]
        [SwaggerResponseExamples(typeof(IEnumerable<DeviceBaseInfoLight>), typeof(DeviceBaseInfoLightCollectionExample))]
        public async Task<IActionResult> GetDeviceBaseInfo()
        {
            // Takes no ids and no view, so it returns light base info for every device the service
            // knows.
            return new ObjectResult(deviceService.GetDeviceBaseInfoLight());
        }

        [HttpGet]
        [Versions(new[] { "v0.9" })]
        [Route("devices/baseinfo/jalrovik/online")]
        [Produces(typeof(IEnumerable<DeviceBaseInfoLight>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DeviceBaseInfoLight>))]
        [SwaggerResponseExamples(typeof(IEnumerable<DeviceBaseInfoLight>), typeof(DeviceBaseInfoLightCollectionExample))]
        public async Task<IActionResult> GetDeviceJalrovikOnlineBaseInfo()
        {
            // Served only under v0.9; the selection of devices is made entirely in the service.
            return new ObjectResult(deviceService.GetDeviceJalrovikOnlineBaseInfo());
        }

        [HttpDelete]
        [Versions(new[] { "v0.8" })]
        [Route("devices/delete")]
        [Produces(typeof(HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK)]
        [DeviceStatus(nameof(deviceIds))]
        public IActionResult DeleteDevices([FromQuery] [Required] IEnumerable<string> deviceIds)
        {
            // The login is read before validation so that even the empty-input failure event is
            // attributed to the caller.
            var audit_user = HttpContext.Authentication.GetUserLogin();

            // A null or empty list is logged to the audit trail as one failure with an empty
            // detail and answered with 400.
            if (deviceIds == null || !deviceIds.Any())
            {
                auditLogManager.WriteEvent(audit_user, AuditEventType.ErrorDeviceDelete, AuditOutcome.Failure, string.Empty);
                return new BadRequestObjectResult(string.Format("{0} collection is null or empty", nameof(deviceIds)));
            }

            // Builds the comma-separated list only for the debug log, e.g. ["a","b","c"] gives "a,
            // b, c".
            var str = new StringBuilder();
            foreach (var deviceId in deviceIds)
            {
                if (str.Length > 0)
                {
                    str.Append(", ");
                }
                str.Append(string.Format("{0}", deviceId));
            }

            logger.LogDebug($"DeleteDevices(): Devices to delete: {str.ToString()}");

            // The service deletes the whole set in one call and reports a single bool, so a
            // failure is audited once with no device id and answered with a bare 500.
            if (!deviceService.DeleteDevices(deviceIds))
            {
                auditLogManager.WriteEvent(audit_user, AuditEventType.ErrorDeviceDelete, AuditOutcome.Failure, string.Empty);
                return new StatusCodeResult(500);
            }

            // After success, one audit session is opened and disposed by the using, and it writes
            // one entry per device id; two ids give two entries.
            using (var auditLogSession = auditLogManager.CreateAuditLogSession(audit_user))
                foreach (var deviceId in deviceIds)
                {
                    auditLogSession.Write(AuditEventType.ErrorDeviceDelete, AuditOutcome.Success, deviceId);
                }

            return new OkResult();
        }

        [HttpPut]
        [Versions(new[] { "v0.8" })]
        [Route("devices/restore")]
        [Produces(typeof(HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK)]
        [DeviceStatus(nameof(deviceIds))]
        public IActionResult RestoreDevices([FromQuery] [Required] IEnumerable<string> deviceIds)
        {
            // Same flow as DeleteDevices, but with no empty-list check before the log list is
            // built and the service is called.
            var audit_user = HttpContext.Authentication.GetUserLogin();

            var str = new StringBuilder();
            foreach (var deviceId in deviceIds)
            {
                if (str.Length > 0)
                {
                    str.Append(", ");
                }
                str.Append(string.Format("{0}", deviceId));
            }

            logger.LogDebug($"RestoreDevices(): Devices to restore: {str.ToString()}");

            // A false result is audited once under the restore event type with an empty detail,
            // then answered with a bare 500.
            if (!deviceService.RestoreDevices(deviceIds))
            {
                auditLogManager.WriteEvent(audit_user, AuditEventType.ErrorDeviceRestore, AuditOutcome.Failure, string.Empty);
                return new StatusCodeResult(500);
            }

            // Per-device success entries go through one audit session, as in DeleteDevices.
            using (var auditLogSession = auditLogManager.CreateAuditLogSession(audit_user))
                foreach (var deviceId in deviceIds)
                {
                    auditLogSession.Write(AuditEventType.ErrorDeviceRestore, AuditOutcome.Success, deviceId);
                }

            return new OkResult();
        }

        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/homepage")]
        [Produces(typeof(DeviceHomePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeviceHomePage))]
        [DeviceStatus(nameof(deviceId))]
        public IActionResult GetDeviceHomePage([FromQuery, Required] string deviceId)
        {
            // The device id comes from the query string, not the route, and the service result is
            // returned unchanged.
            return new ObjectResult(deviceService.GetDeviceHomePage(deviceId));
        }

        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/supported-functionality")]
        [Produces(typeof(List<DeviceSupportedFunctionality>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<DeviceSupportedFunctionality>))]
        [DeviceStatus(nameof(deviceIds))]
        public IActionResult GetDeviceSupportedFunctionality([FromQuery, Required] IEnumerable<string> deviceIds)
        {
            // Returns per-device functionality for the given ids, as the list response type shows,
            // using the lazily resolved filter service.
            return new ObjectResult(filterService.GetDeviceSupportedFunctionality(deviceIds));
        }

        [HttpGet]
        [Versions(new[] { "v1.0" })]
        [Route("devices/supported-functionality/{viewId}")]
        [Produces(typeof(DeviceSupportedFunctionality))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeviceSupportedFunctionality))]
        public async Task<IActionResult> GetViewSupportedFunctionality([FromRoute] int viewId)
        {
            // Collects the view's device ids first, then asks the filter service for functionality
            // that at least one of those devices supports; the result is a single object, not a
            // list.
            var deviceIds = await deviceService.GetDeviceIdsForView(viewId);
            var result = filterService.GetFunctionalitySupportedByAtLeastOneDevice(deviceIds);
            return Ok(result);
        }

        /// <summary>
        /// Get devices alerts. Returns current alerts state.
        /// </summary>
        [HttpGet]
        [Versions(new[] { "v0.9" })]
        [Route("devices/{deviceId}/alerts")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<CurrentDeviceAlert>))]
        public async Task<IActionResult> GetDeviceAlerts([FromRoute] string deviceId)
        {
            logger.LogDebug("GetDeviceAlerts started. DeviceId - {0}", deviceId);
            // Returns current alert state, as opposed to the stored log served by GetAlerts, and
            // has no device-status attribute.
            var alerts = deviceService.GetCurrentDeviceAlerts(deviceId);
            logger.LogDebug("GetDeviceAlerts finished. DeviceId - {0}", deviceId);
            return new ObjectResult(alerts);
        }

        /// <summary>
        /// Get device counters.
        /// </summary>
        [HttpGet]
        [Versions(new[] { "v0.8", "v0.9" })]
        [Route("devices/{deviceId}/counters")]
        [Produces(typeof(DeviceCounters))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeviceCounters))]
        public async Task<IActionResult> GetCounters(string deviceId)
        {
            logger.LogDebug("GetDeviceAlerts started. DeviceId - {0}", deviceId);
            // Current counters for one device, served under both v0.8 and v0.9; it queues no task,
            // unlike RefreshCounters.
            var alerts = deviceService.GetDeviceCounters(deviceId);
            logger.LogDebug("GetCounters finished. DeviceId - {0}", deviceId);
            return new ObjectResult(alerts);
        }

        [HttpGet]
        [Versions(new[] { "v0.9" })]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeviceConsumables))]
        [Route("devices/{deviceId}/consumables")]
        public async Task<IActionResult> GetDeviceConsumables([FromRoute] string deviceId)
        {
            logger.LogDebug("GetDeviceConsumables started. DeviceId - {0}", deviceId);
            var consumables = deviceService.GetCurrentDeviceConsumables(deviceId);
            // Current consumables get the same toner-level mapping as GetGeneralInfo and the toner
            // history before they are returned.
            ConvertTonerLevelForUI(consumables);
            logger.LogDebug("GetDeviceConsumables finished. DeviceId - {0}", deviceId);
            return new ObjectResult(consumables);
        }

        [HttpPost]
        [Versions(new[] { "v0.9" })]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [SwaggerRequestExamples(typeof(SetDevicePropertiesRequest), typeof(SetDevicePropertiesExample))]
        [Route("devices/general-properties")]
        [DeviceStatus(nameof(deviceIds))]
        public async Task<IActionResult> SetDeviceProperties([FromQuery] string[] deviceIds, [FromBody] SetDevicePropertiesRequest properties)
        {
            string message;
            logger.LogDebug("SetDeviceProperties started. DeviceIds - {0}", string.Join(",", deviceIds));
            // A null body or one failing IsValidModel gives 400 before any password handling or
            // task creation.
            if (properties == null || !properties.IsValidModel())
            {
                message = "Invalid SetDevicePropertiesRequest request model";
                logger.LogError(message);
                return new BadRequestObjectResult(message);
            }

            // Each of the three passwords is kept only when IsNewPasswordSet exists and its own
            // flag is true; otherwise it is nulled before the task is created, so the task carries
            // a password only for fields the client marked as newly set.
            if (properties.ConnectionParams != null)
            {
                if (properties.ConnectionParams.IsNewPasswordSet == null || !properties.ConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
                {
                    properties.ConnectionParams.CommandCenterPassword = null;
                }
            }

            if (properties.ConnectionParams != null)
            {
                // Example: with IsNewLoginPasswordSet true and the other two flags false, only
                // LoginPassword survives; with IsNewPasswordSet null, all three passwords are
                // nulled.
                if (properties.ConnectionParams.IsNewPasswordSet == null || !properties.ConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
                {
                    properties.ConnectionParams.LoginPassword = null;
                }
            }

            if (properties.ConnectionParams != null)
            {
                if (properties.ConnectionParams.IsNewPasswordSet == null || !properties.ConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
                {
                    properties.ConnectionParams.SnmpV3Password = null;
                }
            }

            // One task is created for all ids together, with the caller's login; its non-nullable
            // id is the response body.
            int taskId = await deviceService.CreateSetDevicePropertiesTask(deviceIds, HttpContext.Authentication.GetUserLogin(), properties);

            logger.LogDebug("SetDeviceProperties finished. TaskId - {0}", taskId);

            return new ObjectResult(taskId);
        }

        [HttpPost]
        [Versions(new[] { "v0.9" })]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [SwaggerRequestExamples(typeof(SetDevicePropertiesRequest), typeof(SetDevicePropertiesExample))]
        [Route("devices/{viewId}/general-properties")]
        [ValidateView(nameof(viewId))]
        public async Task<IActionResult> SetDevicePropertiesForView([FromRoute] int viewId, [FromBody] SetDevicePropertiesRequest properties)
        {
            string message;

            logger.LogDebug("SetDevicePropertiesForView started. ViewId - {0}", viewId);
            // Same model check as SetDeviceProperties; here the view id has already been checked
            // by the ValidateView attribute.
            if (properties == null || !properties.IsValidModel())
            {
                message = "Invalid SetDevicePropertiesRequest request model";
                logger.LogError(message);
                return new BadRequestObjectResult(message);
            }

            // The same per-flag password clearing as SetDeviceProperties; the three blocks here
            // must stay in step with that action's so both routes forward passwords the same way.
            if (properties.ConnectionParams != null)
            {
                if (properties.ConnectionParams.IsNewPasswordSet == null || !properties.ConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
                {
                    properties.ConnectionParams.CommandCenterPassword = null;
                }
            }

            if (properties.ConnectionParams != null)
            {
                if (properties.ConnectionParams.IsNewPasswordSet == null || !properties.ConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
                {
                    properties.ConnectionParams.LoginPassword = null;
                }
            }

            if (properties.ConnectionParams != null)
            {
                if (properties.ConnectionParams.IsNewPasswordSet == null || !properties.ConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
                {
                    properties.ConnectionParams.SnmpV3Password = null;
                }
            }

            // The view overload of CreateSetDevicePropertiesTask is used, so the service resolves
            // the view's devices rather than this controller.
            int taskId = await deviceService.CreateSetDevicePropertiesTask(viewId, HttpContext.Authentication.GetUserLogin(), properties);

            logger.LogDebug("SetDevicePropertiesForView finished. TaskId - {0}", taskId);
            return new ObjectResult(taskId);
        }

        [HttpGet]
        [Versions(new[] { "v0.9" })]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(bool))]
        [Route("devices/exists")]
        public IActionResult DevicesExists()
        {
            // On a cache miss the service is asked and the answer is stored with an expiry five
            // seconds from now. Example: a call at second 0 queries the service, calls until
            // second 5 reuse the cached answer, and the first call after that queries again.
            if (!_memoryCache.TryGetValue(DevicesExistsCacheKey, out var value))
            {
                value = deviceService.DevicesExists();
                _memoryCache.Set(DevicesExistsCacheKey, value, TimeSpan.FromSeconds(5));
            }

            // The cached object is returned with 200 whether it came from the cache or from the
            // service.
            return this.Ok(value);
        }

        #region Deprecated

        /// <summary>
        /// Get the list of the devices for view, sorted by column and search string
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{viewId}")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        [Obsolete]
        public async Task<IActionResult> GetDevicesDeprecated(int viewId, [FromQuery] Deprecated.GetDevicesRequest request)
        {
            // The Obsolete actions below bind Deprecated request models from the query string on
            // GET, while the current versions take request bodies on POST; the HTTP verb keeps the
            // shared routes apart.
            if (viewId <= 0 || !request.IsValid())
            {
                logger.LogWarning($"GetDevices(): Unable to load devices for view with ID = {viewId}: invalid request parameters");
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting devices for view by view ID = {viewId}. PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");
            string language = GetRequestLanguage();
            // Calls the service's deprecated page method, with the same validation and logging as
            // the current paged GetDevices.
            var devicePage = await deviceService.GetDevicesDeprecated(viewId, request, language);

            logger.LogDebug($"GetDevices(): {devicePage.Rows.Count()} devices found for view with ID = {viewId} (TotalNumber = {devicePage.TotalNumber}). PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");
            return new ObjectResult(devicePage);
        }

        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{viewId}/selected-columns")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        [Obsolete]
        public async Task<IActionResult> GetDevicesDeprecated(int viewId, [FromQuery] Deprecated.GetDevicesWithSpecificColumnsRequest request)
        {
            // Checks the same view id and IsValid rule as the current selected-columns action,
            // with no logging.
            if (viewId <= 0 || !request.IsValid())
            {
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            string language = GetRequestLanguage();
            var devicePage = await deviceService.GetDevicesDeprecated(viewId, request, language);
            return new ObjectResult(devicePage);
        }

        [HttpGet]
        [Versions(new[] { "v0.9", "v0.8" })]
        [Route("devices/{viewId}/search")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        [Obsolete]
        public async Task<IActionResult> DevicesAdvancedSearchDeprecated(int viewId, [FromQuery] Deprecated.AdvancedSearchRequest request)
        {
            // Search routes are served under both v0.9 and v0.8; invalid input gives the same 400
            // message as the listing actions.
            if (viewId <= 0 || !request.IsValid())
            {
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            string language = GetRequestLanguage();
            // The search criteria from the query go to the service's deprecated search together
            // with the request language.
            var devicePage = await deviceService.SearchDevicesDeprecated(viewId, request, language);
            return new ObjectResult(devicePage);
        }

        [HttpGet]
        [Versions(new[] { "v0.9", "v0.8" })]
        [Route("devices/{viewId}/search/selected-columns")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        [Obsolete]
        public async Task<IActionResult> DevicesAdvancedSearchDeprecated(int viewId, [FromQuery] Deprecated.AdvancedSearchWithSpecificColumnsRequest request)
        {
            // Same checks as the search above; the model also chooses which columns the result
            // rows carry.
            if (viewId <= 0 || !request.IsValid())
            {
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            string language = GetRequestLanguage();
            var devicePage = await deviceService.SearchDevicesDeprecated(viewId, request, language);
            return new ObjectResult(devicePage);
        }

        [HttpGet]
        [Versions(new[] { "v0.8" })]
        [Route("devices/{viewId}/all-columns")]
        [Produces(typeof(DevicePage))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DevicePage))]
        [Obsolete]
        public async Task<IActionResult> GetDevicesAllColumnsDeprecated(int viewId, [FromQuery] Deprecated.GetDevicesRequest request)
        {
            // Query-bound counterpart of GetDevicesAllColumns, with the same 400 rule for view id
            // and model.
            if (viewId <= 0 || !request.IsValid())
            {
                return new BadRequestObjectResult("Loading devices was failed. Invalid request parameters.");
            }

            string language = GetRequestLanguage();
            var devicePage = await deviceService.GetDevicesAllColumnsDeprecated(viewId, request, language);
            return new ObjectResult(devicePage);
        }
        #endregion

        /// <summary>
        /// Gets first preferred language from Headers.
        /// </summary>
        /// <returns></returns>
        private string GetRequestLanguage()
        {
            // Takes the Accept-Language header text up to the first comma, without weighing
            // q-values: "de-DE,de;q=0.9,en;q=0.8" gives "de-DE", and "en;q=0.5,de" gives
            // "en;q=0.5", weight included.
            return Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
        }
    }
}
