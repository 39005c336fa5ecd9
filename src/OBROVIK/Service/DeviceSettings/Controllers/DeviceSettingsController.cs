/*
 * Serves HTTP endpoints that read, validate and change device settings and message board content.
 * Most changes become tasks that this code hands to the settings service rather than applying them
 * itself. Read endpoints call the settings, device, filter or message board service and return the
 * result as it comes. Set and modify endpoints check the body, protect any passwords, convert the
 * body into a ScheduleTaskRequest and pass it to SendTaskRequest, which either creates a task or
 * edits an existing one and returns the task id. The operations and model endpoints work in pairs:
 * one packs a configuration into a single Operation whose Parameters field holds JSON, and the
 * other reads such operations back into a configuration. Services are resolved from the IoC
 * container only on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Internal;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Swashbuckle.SwaggerGen.Annotations;
using OBROVIK.Service.Device.Services.Abstract;
using OBROVIK.Service.Device.Filters.Abstract;
using OBROVIK.Service.Device.Filters.Attribute;
using OBROVIK.Service.DeviceSettings.Services.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.DocumentationExamples.DeviceSettings;
using OBROVIK.Utility.Common.DocumentationExamples.MessageBoard;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.DeviceSettings;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Validators;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor.DeviceSettings;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.DeviceSettings.Controllers;
using OBROVIK.Worker.DeviceSettings.Services.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Mste.Exceptions;
using OBROVIK.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;

namespace OBROVIK.Service.DeviceSettings.Controllers
{
    /// <summary>
    /// Controller for device settings and message board endpoints. The base class receives the
    /// request container, the worker service and the logger, and it supplies the logger field and
    /// the service member that the actions use.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(DeviceSettingsDescriptor))]
    [UnhandledExceptionFilterAttribute(typeof(DeviceSettingsController))]
    public class DeviceSettingsController : DeviceSettingsWorkerController<DeviceSettingsController>
    {
        /// <summary>
        /// Each service is wrapped in a Lazy, so the container is asked for it only when an action
        /// first reads the matching property. An action that never touches a service never resolves
        /// it.
        /// </summary>
        private readonly Lazy<IDeviceSettingsService> lazyService = IoC.Instance().GetLazy<IDeviceSettingsService>();
        private readonly Lazy<IDeviceService> lazyDeviceService = IoC.Instance().GetLazy<IDeviceService>();
        private readonly Lazy<IMessageBoardService> lazyMessageService = IoC.Instance().GetLazy<IMessageBoardService>();
        private readonly Lazy<IDeviceFilterService> lazyFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();
        private readonly Lazy<IDeviceSettingsPasswordProtectorService> lazyPasswordService = IoC.Instance().GetLazy<IDeviceSettingsPasswordProtectorService>();

        /// <summary>
        /// This private property hides the base class member with the same name inside this class.
        /// Actions reach the base member only by writing base.service, as GetRestartType does.
        /// </summary>
        private IDeviceSettingsService service { get { return lazyService.Value; } }

        private IDeviceService deviceService { get { return lazyDeviceService.Value; } }

        private IMessageBoardService messageService { get { return lazyMessageService.Value; } }

        /// <summary>
        /// Protected rather than private, so classes that derive from this controller can use the
        /// filter service and the password protector too.
        /// </summary>
        protected IDeviceFilterService filterService { get { return lazyFilterService.Value; } }

        protected IDeviceSettingsPasswordProtectorService passwordService { get { return lazyPasswordService.Value; } }

        private static readonly string advancedSettingsSecretKey = "<advanced-settings-secret-key>";

        #region Constructors

        /// <summary>
        /// The constructor only forwards its dependencies to the base class. The lazy fields are
        /// set up by their initializers, but no service is resolved while the controller is being
        /// built.
        /// </summary>
        public DeviceSettingsController(IDeviceSettingsWorkerService workerService
            , IRequestContainer requestContainer
            , ILogger<DeviceSettingsController> _logger)
            : base(requestContainer
                  , workerService
                  , _logger)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets available device settings by device ids
        /// </summary>
        /// <param name="deviceIds">Device ids</param>
        /// <param name="viewId">Id of view of devices</param>
        /// <returns>
        /// List of available device settings: SnmpSettings, TrapSettings, DeviceAddress
        /// </returns>
        [HttpGet]
        [Route("settings/support")]
        [Produces(typeof(IDictionary<string, bool>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IDictionary<string, bool>))]
        [Versions(new[] { "v0.8" })]
        public async Task<IActionResult> SupportDeviceSettings([FromQuery]string[] deviceIds, [FromQuery]int? viewId)
        {
            logger.LogDebug($"SupportDeviceSettings({deviceIds.GetString()}, {viewId}) started.");

            // A view id and explicit device ids are mutually exclusive. For example, viewId=3 with
            // deviceIds=["a"] is rejected with 400 before any lookup is made.
            if (viewId != null && !deviceIds.IsNullOrEmpty())
            {
                string error = $"Request with viewId and device ids";
                logger.LogError(error);

                return BadRequest(error);
            }

            if (viewId != null)
            {
                // With a view id, the device list is replaced by the DeviceId of every row that
                // the device service returns for that view.
                deviceIds = (await deviceService.GetDeviceBaseInfoLight(viewId.Value)).Select(row => row.DeviceId).ToArray();
            }

            // One check covers two cases: no ids and no view were sent at all, or the view
            // resolved to no devices.
            if (deviceIds.IsNullOrEmpty())
            {
                string error = "DeviceIds are empty";
                logger.LogError(error);

                return BadRequest(error);
            }
            
            // Either the explicit ids or the ids resolved from the view reach the filter service,
            // whose result is returned unchanged with 200.
            var value = filterService.GetSupportedDeviceSettings(deviceIds, null);

            return Ok(value);
        }


        /// <summary>
        /// Creates the task for the refresh device settings operation.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>
        /// Refresh device settings task identifier.
        /// </returns>
        [HttpPost]
        [Route("settings/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions(new[] { "v0.8" })]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RefreshDeviceSettings([FromRoute] string deviceId)
        {
            logger.LogDebug($"RefreshDeviceSettings({deviceId}) started");
            // The current user's login is passed to the service together with the device id. The
            // id of the created task is returned to the caller so that it can track the task.
            int? taskId = await service.CreateGetDeviceSettingsTask(deviceId, HttpContext.Authentication.GetUserLogin());

            // A null task id means the service did not create a task. The caller then gets a 500
            // with a plain text message instead of an id.
            if (taskId == null)
            {
                return new ObjectResult("Get device settings failed") { StatusCode = (int)HttpStatusCode.InternalServerError };
            }

            return Ok(taskId.Value);
        }

        /// <summary>
        /// Gets current device settings.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>
        /// Current device settings.
        /// </returns>
        [HttpGet]
        [Route("settings/")]
        [Produces(typeof(DeviceSettingsValues))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeviceSettingsValues))]
        [Versions(new[] { "v0.8" })]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetDeviceSettings([FromQuery]string deviceId)
        {
            logger.LogDebug($"GetDeviceSettings({deviceId}) started");

            // Reads the settings through the service without creating a task, unlike
            // RefreshDeviceSettings.
            DeviceSettingsValues values = service.GetCurrentDeviceSettings(deviceId);

            return Ok(values);
        }

        /// <summary>
        /// Gets the device constraints.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>
        /// Device constraint with entity and error message for invalid settings.
        /// </returns>
        [HttpGet]
        [Route("constraints/")]
        [Produces(typeof(Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues>))]
        [Versions(new[] { "v0.8" })]
        [DeviceStatus("deviceIds", false, false, false)]
        public async Task<IActionResult> GetDeviceConstrains([FromQuery]string[] deviceIds)
        {
            logger.LogDebug($"GetDeviceConstarints {string.Join(" ,", deviceIds)}");
            // Constraints for all requested devices are computed in one call. The result is
            // returned through a bare ObjectResult, which answers with status 200.
            var result = service.GetAllConstraints(deviceIds);

            return new ObjectResult(result);
        }

        /// <summary>
        /// Sets the specified device settings
        /// </summary>
        /// <param name="deviceIds">The device ids to set</param>
        /// <param name="taskParams">The device settings</param>
        /// <returns>
        /// The Definition Or Scheduled Task Created Therefefor
        /// </returns>
        [HttpPost]
        [Route("settings/")]
        [Produces(typeof(int))]
        [SwaggerRequestExamples(typeof(ScheduleTaskRequest), typeof(CreateSetDeviceSettingsExample))]
        [SwaggerResponse(HttpStatusCode.OK, "Task id that was created. Used for task status tracking", typeof(int))]
        [Versions(new[] { "v0.8", "v1.0" })]
        [DeviceStatus("deviceIds", false, false, false)]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceSettingsRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceSettingsRequestScheduleAccessor))]
        public async Task<IActionResult> SetDeviceSettingsTask(
            string[] deviceIds,
            [FromBody]ScheduleTaskDeviceSettingsRequest taskParams)
        {
            // A missing body or one that fails its own IsValid check is rejected before any
            // password is protected or any task is built.
            if (taskParams == null || !taskParams.IsValid())
            {
                string error = $"SetDeviceSettings(). Set device settings parameters is null or invalid.";
                logger.LogError(error);

                return BadRequest(error);
            }

            // Runs before Convert, so whatever the protector changes in taskParams is what the
            // converted request carries.
            passwordService.ProtectDeviceSettingsPasswords(taskParams);

            // The request targets the given device ids. The view overload below calls Convert with
            // a view id instead.
            var request = taskParams.Convert(deviceIds);

            // ModifyTask and TaskId from the body decide whether SendTaskRequest edits an existing
            // task or creates a new one.
            return await SendTaskRequest(request, taskParams.ModifyTask, taskParams.TaskId);
        }

        /// <summary>
        /// Sets the specified device settings to view
        /// </summary>
        /// <param name="viewId"> Id of view of devices </param>
        /// <param name="taskParams">Set device settings body</param>
        /// <returns>
        /// The Definition Or Scheduled Task Created Therefefor
        /// </returns>
        [HttpPost]
        [Route("settings/{viewId}")]
        [Produces(typeof(int))]
        [SwaggerRequestExamples(typeof(ScheduleTaskRequest), typeof(CreateSetDeviceSettingsExample))]
        [SwaggerResponse(HttpStatusCode.OK, "Task id that was created. Used for task status tracking", typeof(int))]
        [Versions(new[] { "v0.8", "v1.0" })]
        [ValidateView("viewId")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceSettingsRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceSettingsRequestScheduleAccessor))]
        public async Task<IActionResult> SetDeviceSettingsTask(int viewId
            , [FromBody]ScheduleTaskDeviceSettingsRequest taskParams)
        {
            // Same guard as the device id overload: a null or invalid body gives 400 and nothing
            // else runs.
            if (taskParams == null || !taskParams.IsValid())
            {
                string error = $"SetDeviceSettings(). Set device settings parameters is null or invalid.";
                logger.LogError(error);

                return BadRequest(error);
            }
            // Protection happens before conversion here too, so the request for the view is built
            // from the protected values.
            passwordService.ProtectDeviceSettingsPasswords(taskParams);

            // The view id has already passed the ValidateView attribute, and the request targets
            // the view rather than a list of devices.
            var request = taskParams.Convert(viewId);
            return await SendTaskRequest(request, taskParams.ModifyTask, taskParams.TaskId);
        }

        /// <summary>
        /// Refresh advanced device settings
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <returns>
        /// Refresh device settings task identifier.
        /// </returns>
        [HttpPost]
        [Route("advanced-settings/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions(new[] { "v0.8" })]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RefreshAdvancedDeviceSettings([FromRoute]string deviceId)
        {
            logger.LogDebug($"RefreshAdvancedDeviceSettings {deviceId}");
            // Starts a task to read the advanced settings and passes the current user's login
            // along with the device id.
            int? value = await service.CreateGetAdvancedSettings(deviceId, HttpContext.Authentication.GetUserLogin());

            // A null value means no task was created, which is reported as a 500 with a text
            // message.
            if (value == null)
            {
                return new ObjectResult("Get advanced settings failed") { StatusCode = (int)HttpStatusCode.InternalServerError };
            }

            return Ok(value.Value);
        }

        /// <summary>
        /// Gets the advanced settings.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>
        /// Current device advance settings.
        /// </returns>
        [HttpGet]
        [Route("advanced-settings")]
        [Produces(typeof(DeviceSettingsValues))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DeviceSettingsValues))]
        [Versions(new[] { "v0.8" })]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetAdvancedSettings([FromQuery]string deviceId)
        {
            logger.LogDebug($"GetAdvancedDeviceSettings {deviceId}");
            // Reads the advanced settings through the service without creating a task.
            DeviceSettingsValues value = service.GetAdvancedDeviceSettings(deviceId);

            return Ok(value);
        }

        /// <summary>
        /// Checks the secret key.
        /// </summary>
        /// <param name="secretKey">The secret key.</param>
        /// <returns>SecretKeyResponse</returns>
        [HttpPost]
        [Route("advanced-settings/secret-key")]
        [Produces(typeof(SecretKeyResponse))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(SecretKeyResponse))]
        [Versions(new[] { "v0.8", "v1.0" })]
        public async Task<IActionResult> CheckSecretKey([FromBody]string secretKey, [FromQuery] string clientLocale = null)
        {
            logger.LogDebug("CheckSecretKey() started.");

            // A key that is null, empty or only whitespace is rejected with 400 before the service
            // is called.
            if (string.IsNullOrWhiteSpace(secretKey))
            {
                var message = $"CheckSecretKey(). Invalid secret key";
                logger.LogError(message);

                return BadRequest(message);
            }

            // A locale passed in the query string takes priority; the Accept-Language header is
            // consulted only when that value is null or empty.
            if (string.IsNullOrEmpty(clientLocale))
            {
                // Any exception while reading the header is swallowed, and clientLocale keeps its
                // earlier value, so verification still runs.
                try
                {
                    // Takes the first comma-separated entry of the header as it stands. For
                    // example, "de-DE,de;q=0.9,en;q=0.8" gives "de-DE", weight suffix and all if
                    // the first entry carries one.
                    clientLocale = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
                }
                catch
                {
                }
            }

            // Verification is done entirely by the service with the key and the locale. Its
            // response object is returned with 200 whatever its content.
            var result = service.VerifySecretKey(secretKey, clientLocale);

            return Ok(result);
        }

        #region Template

        /// <summary>
        /// Loads the device settings from file which from OMC receibed
        /// </summary>
        /// <param name="deviceIds">The device ids to set</param>
        /// <param name="file">File with device settings</param>
        /// <returns>
        /// Device settings
        /// </returns>
        [HttpPost]
        [Route("settings/template/load")]
        [Produces(typeof(DeviceSettingsSectionsValues))]
        [SwaggerResponse(HttpStatusCode.OK, "Parsed device settings from uploaded configuration file", typeof(DeviceSettingsSectionsValues))]
        [SwaggerResponseExamples(typeof(DeviceSettingsSectionsValues), typeof(GetDeviceSettingsExample))]
        [Versions(new[] { "v0.8" })]
        [DeviceStatus("deviceIds", false, false, false)]
        public async Task<IActionResult> LoadDeviceSettingsTemplate(
                [FromQuery] string[] deviceIds,
                [FromForm(Name = "file")] IFormFile file)
        {
            // A request without a form part named "file" binds file to null and is rejected.
            if (file == null)
            {
                logger.LogError("GetSettingsFromSourceFile(). request is null");

                return BadRequest("request");
            }

            // Duplicate device ids are rejected and the ids are echoed back. For example,
            // ["a","b","a"] has 3 entries but 2 distinct ones, so it gives 400.
            if (deviceIds.Count() != deviceIds.Distinct().Count())
            {
                logger.LogError("GetSettingsFromSourceFile ids contains duplication= <{0}>", string.Join(", ", deviceIds));

                return BadRequest(deviceIds);
            }

            DeviceSettingsSectionsValues result;

            try
            {
                // The upload is passed as a FormFile; the as cast yields null for any other
                // IFormFile implementation.
                result = service.DeserializelizeSourceFile(deviceIds, (file as FormFile));
            }
            catch (MsteBadRequest)
            {
                logger.LogError("GetSettingsFromSourceFile(). MsteBadRequest");
                // An MsteBadRequest from parsing becomes a 400 whose body is an error message the
                // service builds from the current request. Any other exception is left to the
                // controller's unhandled exception filter.
                return BadRequest(service.GetErrorFileMessage(Request));
            }

            return Ok(result);
        }

        /// <summary>
        /// Saves the device settings template
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <param name="replicateDeviceId">The replicate device id </param>
        /// <param name="settings">The device settings to save</param>
        /// <returns>
        /// Template of device settings
        /// </returns>
        [HttpPost]
        [Route("settings/template/save")]
        [Produces(typeof(FileStreamResult))]
        [SwaggerResponse(HttpStatusCode.OK, "Saved device settings template in configuration file", typeof(FileStreamResult))]
        [Versions(new[] { "v0.8" })]
        public async Task<IActionResult> SaveDeviceSettingsTemplate([FromQuery] int? taskId
            , [FromQuery] string replicateDeviceId
            , [FromForm] DeviceSettingsValues settings)
        {
            // Settings that are missing or contain no entries are rejected, so no file is ever
            // built from an empty set.
            if (settings == null || !settings.Any())
            {
                logger.LogError("GetSettingsFromSourceFile(). settings is incorrect");

                return BadRequest("settings");
            }

            // Passwords are protected before the file is created, using the replicate device id
            // and task id from the query, so the file is built from the protected values.
            passwordService.ProtectDeviceSettingsPasswords(settings, replicateDeviceId, taskId);

            // The service returns the stream, the file type and the file name in one result, and
            // the response uses all three.
            var result = service.CreateSourceFile(settings);

            // The content type follows the file type: Mste gives application/zip, and everything
            // else gives text/xml.
            var contentType = GetContentType(result.Type);
            var file = new FileStreamResult(result.Stream, contentType)
            {
                FileDownloadName = result.FileName
            };

            return file;
        }

        #endregion

        /// <summary>
        /// Gets the operations for set device settings task
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <param name="replicateDeviceId">The replicate device id </param>
        /// <param name="deviceSettingsConfigurationInfo">The device settings configuration</param>
        /// <returns>Task Operations</returns>
        [HttpPost]
        [Route("settings/operations")]
        [AllowAnonymous] // the rule manager calls it server to server, with no session
        [Produces(typeof(List<Operation>))]
        [Versions(new[] { "v0.8" })]
        public async Task<IActionResult> GetOperations(
                [FromQuery]int? taskId
                , [FromQuery]string replicateDeviceId
                , [FromBody] DeviceSettingsConfigurationInfo deviceSettingsConfigurationInfo)
        {
            // Because && binds tighter than ||, this reads as: body is null, or both the settings
            // values and the additional settings are empty. For example, empty DeviceSetting
            // values with one additional setting is accepted.
            if (deviceSettingsConfigurationInfo == null
                || (deviceSettingsConfigurationInfo.DeviceSetting == null || !deviceSettingsConfigurationInfo.DeviceSetting.Values.Any())
                && (deviceSettingsConfigurationInfo?.AdditionalSettings == null || !deviceSettingsConfigurationInfo.AdditionalSettings.Any()))
            {
                var message = $"GetSetDeviceSettingsTaskOperations(). Set device settings parameters is null or invalid.";
                logger.LogError(message);

                return BadRequest(message);
            }

            // Protection runs before the serialization below, so the JSON stored in the operation
            // holds the protected form of the passwords.
            passwordService.ProtectDeviceSettingsPasswords(deviceSettingsConfigurationInfo.DeviceSetting, replicateDeviceId, taskId);

            // Packs the settings, the additional settings and the restart flag into the object
            // that becomes the operation's JSON parameters.
            SetDeviceSettingsInformation param = new SetDeviceSettingsInformation()
            {
                Values = deviceSettingsConfigurationInfo.DeviceSetting,
                AdditionalSettings = deviceSettingsConfigurationInfo.AdditionalSettings,
                IsRestartAutomatic = deviceSettingsConfigurationInfo.IsRestartAutomatic
            };

            List<Operation> result = new List<Operation>();

            // Exactly one operation of type SetDeviceSettingsTask is returned, and GetModel reads
            // operations of that type back.
            result.Add(new Operation()
            {
                Type = OperationType.SetDeviceSettingsTask,
                Parameters = JsonConvert.SerializeObject(param)
            });

            return Ok(result);
        }

        /// <summary>
        /// Gets the task details.
        /// </summary>
        /// <param name="taskId">The task identifier.</param>
        /// <returns>
        /// Task details with hide passwords.
        /// </returns>
        [HttpGet]
        [Route("task/{taskId}/details")]
        [Produces(typeof(TaskDetailsResult))]
        [Versions(new[] { "v0.9" })]
        public async Task<IActionResult> ModelPreparation([FromRoute]int taskId)
        {
            // The service loads the task by id and returns its details with the device settings
            // passwords hidden.
            var task = await service.HideDeviceSettingsPasswords(taskId);

            return new ObjectResult(task);
        }

        /// <summary>
        /// Gets the device settings model from the operation.
        /// </summary>
        /// <param name="operations">The operations.</param>
        /// <returns>Device settings model.</returns>
        [HttpPost]
        [Route("settings/model")]
        [Produces(typeof(DeviceSettingsConfigurationInfo))]
        [Versions(new[] { "v0.8" })]
        public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
        {
            DeviceSettingsConfigurationInfo result = null;
            // Every SetDeviceSettingsTask operation overwrites result, so with several such
            // operations only the last one is returned. Other operation types are skipped, and if
            // none match the result stays null.
            foreach (var operation in operations)
            {
                if (operation.Type != OperationType.SetDeviceSettingsTask)
                {
                    continue;
                }
                result = new DeviceSettingsConfigurationInfo();
                // Reverses the serialization done by GetOperations. Only the settings values are
                // taken over into the returned model.
                var param = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(operation.Parameters);
                var values = param.Values;
                // Passwords are hidden before the values are placed into the response.
                service.HideDeviceSettingsPasswords(values);
                result.DeviceSetting = values;
            }

            return Ok(result);
        }

        /// <summary>
        /// Gets the type of the restart.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>
        /// Restart type result list
        /// </returns>
        [HttpGet]
        [Route("settings/restart/type")]
        [Produces(typeof(IEnumerable<RestartTypeResult>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(GetRestartTypeExample))]
        [Versions(new[] { "v0.8" })]
        [DeviceStatus("deviceIds", false, false, false)]
        public IActionResult GetRestartType([FromQuery] IEnumerable<int> ids
            , [FromQuery] string[] deviceIds)
        {
            // At least one id is required. The device ids are not checked here and go to the
            // service as bound.
            if (ids == null || !ids.Any())
            {
                return BadRequest("ids");
            }

            IEnumerable<RestartTypeResult> result = null;
            // Uses the base class's service member rather than this class's settings service
            // property, which hides it.
            result = base.service.GetRestartType(deviceIds, ids);

            return Ok(result);
        }

        /// <summary>
        /// Validates the device setting values.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <param name="settings">The settings.</param>
        /// <returns>
        /// List of DeviceSettingValidationInfo for each device id and for each invalid setting
        /// </returns>
        [HttpPost]
        [Route("settings/validate")]
        [Produces(typeof(IDictionary<string, IEnumerable<DeviceSettingValidationInfo>>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IDictionary<string, IEnumerable<DeviceSettingValidationInfo>>))]
        [Versions(new[] { "v0.8" })]
        [DeviceStatus("deviceIds", false, false, false)]
        public async Task<IActionResult> ValidateDeviceSettingValues(
            [FromQuery]string[] deviceIds,
            [FromBody]DeviceSettingsValues settings)
        {
            // An empty or missing settings body is rejected before validation, so the service
            // always gets at least one setting.
            if (settings == null || !settings.Any())
            {
                string error = $"ValidateDeviceSettingsValues(). Set device settings parameters is null or invalid.";
                logger.LogError(error);

                return BadRequest(error);
            }

            IDictionary<string, IEnumerable<DeviceSettingValidationInfo>> result = null;
            // The service returns, for each device id, the validation entries for its invalid
            // settings, and that map is returned unchanged.
            result = service.ValidateDeviceSettings(deviceIds, settings);

            return Ok(result);
        }

        /// <summary>
        /// Creates a task that refreshes the message board of one device for the current user. The
        /// service returns a plain int, so there is no failed case to map here.
        /// </summary>
        [HttpPost]
        [Route("message-board/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions(new[] { "v0.9" })]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RefreshMessageBoard([FromRoute]string deviceId)
        {
            logger.LogDebug("Start RefreshMessageBoard. Deviceid - {0}", deviceId);
            var login = HttpContext.Authentication.GetUserLogin();

            int result = await messageService.CreateRefreshMessageBoardTask(deviceId, login);

            logger.LogDebug("Finished RefreshMessageBoard. Task id - {0}", result);

            return Ok(result);
        }

        /// <summary>
        /// Returns the stored message board settings of one device without creating a task.
        /// </summary>
        [HttpGet]
        [Route("message-board/{deviceId}")]
        [Produces(typeof(MessageBoardSettings))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(MessageBoardSettings))]
        [Versions(new[] { "v0.9" })]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetMessageBoard([FromRoute]string deviceId)
        {
            logger.LogDebug($"GetMessageBoard({deviceId}) started");
            var result = messageService.GetMessageBoardSettings(deviceId);

            logger.LogDebug($"GetMessageBoard({deviceId}) finished");

            return Ok(result);
        }

        /// <summary>
        /// Stores a batch of history messages once every item passes the length checks.
        /// </summary>
        [HttpPost]
        [Route("message-board/history")]
        [Produces(typeof(string))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [Versions(new[] { "v0.9" })]
        public async Task<IActionResult> SaveMessageBoardHistory([FromBody] IEnumerable<SaveMessageBoardHistoryItem> historyItems)
        {
            // All items are checked before anything is stored, so one bad item rejects the whole
            // batch. A title of 30 or more characters, or a body of 300 or more, is refused; a
            // 29-character title passes.
            foreach (var item in historyItems)
            {
                if (item.Title.Length >= 30)
                {
                    return BadRequest("ModifiedMessageBoardItems");
                }

                if (item.Body.Length >= 300)
                {
                    return BadRequest("ModifiedMessageBoardItems");
                }
            }

            logger.LogDebug("Start SaveMessageBoardHistory");
            // Saves through the message board service and then answers with the fixed text
            // "Success".
            messageService.UpdateHistoryMessages(historyItems);

            logger.LogDebug("Finished SaveMessageBoardHistory");

            return Ok("Success");
        }

        /// <summary>
        /// Returns the history messages from the service through a bare ObjectResult, which gives
        /// status 200.
        /// </summary>
        [HttpGet]
        [Route("message-board/history")]
        [Produces(typeof(IEnumerable<MessageBoardHistoryItem>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<MessageBoardHistoryItem>))]
        [SwaggerResponseExamples(typeof(IEnumerable<MessageBoardHistoryItem>), typeof(GetMessageHistoryExample))]
        [Versions(new[] { "v0.9" })]
        public async Task<IActionResult> GetMessageBoardHistory()
        {
            logger.LogDebug("Start GetMessageBoardHistory");
            var message = messageService.GetHistoryMessages();

            return new ObjectResult(message);
        }

        /// <summary>
        /// Modifies the message board settings for device
        /// </summary>
        /// <param name="deviceIds">Identifier of device</param>
        /// <param name="requestParams">Setting of message board</param>
        /// <returns>
        /// Identifier of task
        /// </returns>
        [HttpPost]
        [Route("message-board/")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [SwaggerRequestExamples(typeof(ModifyMessageBoardRequest), typeof(ModifyMessageBoardExample))]
        [Versions(new[] { "v0.9", "v1.0" })]
        [DeviceStatus("deviceIds", false, false, false)]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskModifyMessageBoardScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskModifyMessageBoardScheduleAccessor))]
        public async Task<IActionResult> ModifyMessageBoardSettings([FromQuery] string[] deviceIds, [FromBody]ModifyMessageBoardRequest requestParams)
        {
            // At least one device id is required for the device overload.
            if (deviceIds == null || !deviceIds.Any())
            {
                return BadRequest("deviceIds");
            }
            // At most 10 modified items are allowed. A list of 10 passes and a list of 11 gives
            // 400, while a missing list skips this check.
            if (requestParams.Params.ModifiedMessageBoardItems != null && requestParams.Params.ModifiedMessageBoardItems.Count() > 10)
            {
                return BadRequest("requestParams.Params.ModifiedMessageBoardItems.Count() max 10");
            }
            // A null item list is treated as empty, so the loop below runs zero times.
            foreach (var item in requestParams.Params.ModifiedMessageBoardItems ?? Enumerable.Empty<MessageBoardModifiedItem>())
            {
                // Here the limits are exclusive. A 30-character title or a 300-character body
                // passes, and 31 or 301 characters are rejected.
                if (item.Title.Length > 30)
                {
                    return BadRequest("ModifiedMessageBoardItems");
                }

                if (item.Body.Length > 300)
                {
                    return BadRequest("ModifiedMessageBoardItems");
                }
            }
            logger.LogDebug("Start ModifyMessageBoardSettings. Deviceids - {0}", string.Join(",", deviceIds));

            // The service derives the task values from the request parameters, and they are stored
            // as JSON in the operation's parameters.
            var values = messageService.GetMessageBoardParams(requestParams.Params);
            var param = JsonConvert.SerializeObject(values);

            // Builds a request for the given devices carrying one MessageBoardTask operation with
            // the JSON parameters and the ModifyMessageBoard task type.
            var request = requestParams.Convert(deviceIds,
                OperationType.MessageBoardTask,
                TaskType.ModifyMessageBoard,
                param,
                true);

            return await SendTaskRequest(request, requestParams.ModifyTask, requestParams.TaskId);
        }

        /// <summary>
        /// Modifies the message board settings for view
        /// </summary>
        /// <param name="viewId">Identifier of view</param>
        /// <param name="requestParams">Setting of message board</param>
        /// <returns>
        /// Identifier of task
        /// </returns>
        [HttpPost]
        [Route("message-board/{viewId}")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [SwaggerRequestExamples(typeof(ModifyMessageBoardRequest), typeof(ModifyMessageBoardExample))]
        [Versions(new[] { "v0.9", "v1.0" })]
        [ValidateView("viewId")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskModifyMessageBoardScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskModifyMessageBoardScheduleAccessor))]
        public async Task<IActionResult> ModifyMessageBoardSettings([FromRoute] int viewId, [FromBody]ModifyMessageBoardRequest requestParams)
        {
            // The view id has been checked by the ValidateView attribute. The request is built in
            // the same way as the device overload, but for the view.
            logger.LogDebug("Start ModifyMessageBoardSettings. ViewId - {0}", viewId);

            var values = messageService.GetMessageBoardParams(requestParams.Params);
            var param = JsonConvert.SerializeObject(values);

            var request = requestParams.Convert(viewId,
                OperationType.MessageBoardTask,
                TaskType.ModifyMessageBoard,
                param,
                true);
            return await SendTaskRequest(request, requestParams.ModifyTask, requestParams.TaskId);
        }

        /// <summary>
        /// Gets the operations for modify message board task
        /// </summary>
        /// <param name="messageBoardConfiguration">The Message board configuration</param>
        /// <returns>Task Operations</returns>
        [HttpPost]
        [Route("message-board/operations")]
        [Produces(typeof(List<Operation>))]
        [Versions(new[] { "v0.9" })]
        public async Task<IActionResult> GetMessageBoardOperations([FromBody] MessageBoardConfigurationInfo messageBoardConfiguration)
        {
            // Rejected only when the body is null, or when the enabled flag is unset and there are
            // no items. For example, MessageBoardEnabled=false with no items is accepted, since
            // the flag has a value.
            if (messageBoardConfiguration == null
                || ((!messageBoardConfiguration.MessageBoardEnabled.HasValue)
                && (messageBoardConfiguration.MessageBoardItems == null || !messageBoardConfiguration.MessageBoardItems.Any())))
            {
                var message = $"GetOperations(). Modify message board parameters is null or invalid.";
                logger.LogError(message);

                return BadRequest(message);
            }

            // Operations built here always set FullMessagesOverriding to true, together with the
            // items and the enabled flag taken from the body.
            MessageBoardParams param = new MessageBoardParams()
            {
                ModifiedMessageBoardItems = messageBoardConfiguration.MessageBoardItems,
                MessageBoardEnabled = messageBoardConfiguration.MessageBoardEnabled,
                FullMessagesOverriding = true
            };

            List<Operation> result = new List<Operation>();

            // Exactly one MessageBoardTask operation is returned, and GetMessageBoardModel reads
            // operations of that type back.
            result.Add(new Operation()
            {
                Type = OperationType.MessageBoardTask,
                Parameters = JsonConvert.SerializeObject(param)
            });

            return new ObjectResult(result);
        }

        /// <summary>
        /// Gets the message board model from the operation.
        /// </summary>
        /// <param name="operations">The operations.</param>
        /// <returns>Message board model.</returns>
        [HttpPost]
        [Route("message-board/model")]
        [Produces(typeof(DeviceSettingsConfigurationInfo))]
        [Versions(new[] { "v0.9" })]
        public async Task<IActionResult> GetMessageBoardModel([FromBody] IEnumerable<Operation> operations)
        {
            MessageBoardConfigurationInfo result = null;
            // Only MessageBoardTask operations count, and each one replaces the previous result,
            // so the last one wins. If none match, the response body is null.
            foreach (var operation in operations)
            {
                if (operation.Type != OperationType.MessageBoardTask)
                {
                    continue;
                }
                result = new MessageBoardConfigurationInfo();
                // The JSON parameters are read as ModifyMessageBoardParams, and only the enabled
                // flag and the modified items are copied into the model.
                var param = JsonConvert.DeserializeObject<ModifyMessageBoardParams>(operation.Parameters);
                result.MessageBoardEnabled = param.MessageBoardEnabled;
                result.MessageBoardItems = param.ModifiedMessageBoardItems;
            }

            return new ObjectResult(result);
        }

        /// <summary>
        /// Wizard setup sends task request 
        /// </summary>
        /// <param name="request">Schedule task request</param>
        /// <param name="modifyTask">If is modify task - request / view a task id to be modified</param>
        /// <param name="oldTask">Identifier of the task to be modified</param>
        /// <returns>Task identifier or not</returns>
        private async Task<IActionResult> SendTaskRequest(ScheduleTaskRequest request, bool modifyTask, int oldTask)
        {
            // CreatedBy always comes from the authenticated user, which overwrites any value that
            // the converted request already held.
            request.CreatedBy = HttpContext.Authentication.GetUserLogin();
            int? taskId = null;

            if (modifyTask)
            {
                // Editing needs a positive id of an existing task. For example, modifyTask=true
                // with oldTask=0 gives 400 and no service call.
                if (!(oldTask > 0))
                {
                    var error = $"SetDeviceSettings(). Set device settings parameters taskId is 0";
                    logger.LogError(error);

                    return BadRequest(error);
                }

                // The service edits or resubmits the old task. Whatever id it returns is sent back
                // with 200, without the null check that the create path has.
                var value = await service.EditOrResubmitSetDeviceSettingsTask(oldTask, request);

                taskId = value;
                return new ObjectResult(taskId);
            }
            // Without the modify flag, a new task is always created and the old task id is
            // ignored.
            taskId = await service.CreateSetDeviceSettingsTask(request);


            // A null id from creation means the task was not created, which is reported as a 500
            // with a text message.
            if (taskId == null)
            {
                return new ObjectResult("Set device settings failed") { StatusCode = (int)HttpStatusCode.InternalServerError };
            }

            logger.LogDebug($"SetDeviceSettings(). taskId - {taskId}");
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Gets the content type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Content type</returns>
        private string GetContentType(MsteFileType type)
        {
            // Maps the template file type to the response content type. Only Mste gives
            // application/zip; Emste and any other value give text/xml.
            string result;
            switch (type)
            {
                case MsteFileType.Mste:
                    result = "application/zip";
                    break;
                case MsteFileType.Emste:
                    result = "text/xml";
                    break;
                default:
                    result = "text/xml";
                    break;
            }

            return result;
        }
        #endregion
    }
}
