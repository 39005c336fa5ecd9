/*
 * Exposes authenticated HTTP endpoints for firmware upgrades. They upload a package against
 * explicit device ids or a view, validate a package uploaded earlier, create upgrade tasks and
 * edit or resubmit existing ones. They also convert between a firmware upgrade configuration and
 * its list of operations. Each action checks its inputs in a fixed order and returns 400 with a
 * fixed message at the first failure; only then does it hand the work to IFirmwareUpgradeService,
 * which holds the logic and state. Known service exceptions are turned back into 400 responses.
 * Task-finished and task-failed application events arriving through the base controller are
 * forwarded to the same service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Device.Filters.Attribute;
using OBROVIK.Service.FirmwareUpgrade.Services;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.DocumentationExamples.DeviceFirmwareUpgrade;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.DeviceList.Exceptions;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade.Attributes;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor.FirmwareUpgrade;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.FirmwareUpgrade.Services.Abstract;
using Newtonsoft.Json;
using Swashbuckle.SwaggerGen.Annotations;
using SwaggerResponseExampleAttribute = OBROVIK.Utility.Common.Filters.SwaggerResponseExamplesAttribute;

namespace OBROVIK.Service.FirmwareUpgrade.Controllers
{
    /// <summary>
    /// Every action requires an authenticated caller, and exceptions an action does not catch
    /// itself are left to UnhandledExceptionFilter. The upgrade actions pass the caller's login to
    /// the service, so they depend on authentication having succeeded.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(FirmwareUpgradeServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(FirmwareUpgradeController))]
    [RequestFormSizeLimit(500)]
    public class FirmwareUpgradeController : EventDependendController<FirmwareUpgradeController>
    {
        /// <summary>
        /// This is the only dependency the class keeps, and it is shared by every action and by the
        /// event handler; the controller itself holds no per-request state.
        /// </summary>
        private readonly IFirmwareUpgradeService firmwareUpgradeService;

        /// <summary>
        /// Only the firmware upgrade service is stored; the logger goes to the base class, which
        /// exposes it as _logger for the view-upload action.
        /// </summary>
        public FirmwareUpgradeController
            (IFirmwareUpgradeService service,
            IFwUpgradeService workerService,
            IRequestContainer requestContainer,
            ILogger<FirmwareUpgradeController> logger)
            : base(logger)
        {
            firmwareUpgradeService = service;
        }

        /// <summary>
        /// Operation for uploading an uDMS firmware update package for devices.
        /// </summary>
        /// <param name="package">Update package.</param>
        /// <param name="deviceIds">Ids of devices.</param>
        /// <returns>
        /// The result of validation.
        /// </returns>
        [HttpPost]
        [Route("devices/upload")]
        [Produces(typeof(PackageValidationResult))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(PackageValidationResult))]
        [SwaggerResponseExample(typeof(PackageValidationResult), typeof(PackageValidationResultExample))]
        [Versions("v0.8")]
        public async Task<IActionResult> UploadPackage(IFormFile package, [FromQuery]string[] deviceIds)
        {
            // A missing file and a zero-byte file are both rejected with the same message. The
            // device id list must also be non-null and non-empty, so a request with no deviceIds
            // query values fails before the service is called.
            if (package == null || package.Length == 0)
            {
                return BadRequest("A package cannot be empty");
            }

            if (deviceIds == null || deviceIds.Length == 0)
            {
                return BadRequest("Device ids cannot be empty");
            }

            // Validation of the package against the listed devices happens inside the service; its
            // PackageValidationResult is returned as is with 200.
            var result = await firmwareUpgradeService.UploadPackageForDevices(package, deviceIds);

            return Ok(result);
        }

        /// <summary>
        /// Operation for uploading an uDMS firmware update package for devices that correspond the given view.
        /// </summary>
        /// <param name="package">Update package.</param>
        /// <param name="viewId">Id of view.</param>
        /// <returns>
        /// The result of validation.
        /// </returns>
        [HttpPost]
        [Route("devices/upload/views/{viewId}")]
        [Produces(typeof(PackageValidationResult))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(PackageValidationResult))]
        [SwaggerResponseExample(typeof(PackageValidationResult), typeof(PackageValidationResultExample))]
        [Versions("v0.8")]
        public async Task<IActionResult> UploadPackage(IFormFile package, int viewId)
        {
            // This overload checks only for a null file, so a zero-length upload still reaches the
            // service, unlike the device-id overload above.
            if (package == null)
            {
                return BadRequest("A package cannot be empty");
            }

            // The view id is taken from the route; any value of 0 or below, for example 0 or -3,
            // is rejected before the service looks the view up.
            if (viewId <= 0)
            {
                return BadRequest("A view id cannot be less or equal 0");
            }

            PackageValidationResult result;

            // The service reports an unknown view and a view with no devices through these two
            // exceptions; each is logged and mapped to a 400 naming the view id. Any other
            // exception leaves the action.
            try
            {
                result = await firmwareUpgradeService.UploadPackageForView(package, viewId);
            }
            catch (ViewNotFoundException)
            {
                _logger.LogError($"UploadPackage(): View {viewId} not found");
                return BadRequest($"View {viewId} not found");
            }
            catch (EmptyViewException)
            {
                _logger.LogError($"UploadPackage(): View {viewId} has no devices");
                return BadRequest($"View {viewId} has no devices");
            }

            return Ok(result);
        }

        /// <summary>
        /// Operation for update software on devices from package.
        /// </summary>
        /// <param name="deviceIds">Ids of devices.</param>
        /// <param name="taskModel">Firmware upgrade task parameters.</param>
        /// <returns>Task id.</returns>
        [HttpPost]
        [Route("devices/upgrade")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.8", "v1.0")]
        [DeviceStatus("deviceIds", createConflictOnExecuted: false, createConflictOnUnreachable: false, createConflictOnPending: false)]
        [CreateScheduledTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        public async Task<IActionResult> UpdateFirmware([FromQuery]string[] deviceIds, [FromBody]FirmwareUpgradeRequest taskModel)
        {
            // The checks run in this order, so the first failing one decides the message. For
            // example, a request with no device ids and a null body gets "Device ids cannot be
            // empty", not "Task model is invalid".
            if (deviceIds == null || !deviceIds.Any())
            {
                return BadRequest("Device ids cannot be empty");
            }

            if (taskModel == null)
            {
                return BadRequest("Task model is invalid");
            }

            // A whitespace-only PackageId such as "  " counts as empty, because IsNullOrWhiteSpace
            // is used.
            if (string.IsNullOrWhiteSpace(taskModel.PackageId))
            {
                return BadRequest("Package ID is empty");
            }

            // Creating a task requires the caller to have set AcknowledgeRisks to true; false,
            // including a body that omits it, stops here.
            if (!taskModel.AcknowledgeRisks)
            {
                return BadRequest("User does not acknowledge firmware upgrade risks");
            }

            int taskId;

            try
            {
                // The login of the authenticated user is read from HttpContext.Authentication and
                // passed along with the device ids and task parameters; the service returns the id
                // of the created task.
                taskId = await firmwareUpgradeService.CreateFirmwareUpgradeTaskAsync(deviceIds, taskModel, HttpContext.Authentication.GetUserLogin());
            }
            catch (FileNotFoundException)
            {
                return BadRequest("A package was not found");
            }
            catch (NotSupportedException)
            {
                return BadRequest("A task was not created. Package is not supported");
            }

            return Ok(taskId);
        }

        /// <summary>
        /// Operation for update software on devices from package.
        /// </summary>
        /// <param name="viewId">Id of view.</param>
        /// <param name="upgradeConflictedDevices">Flag indicates that task is resubmitted by user and conflicted devices should be updated.</param>
        /// <param name="taskModel">Firmware upgrade task parameters.</param>
        /// <returns>Task id.</returns>
        [HttpPost]
        [Route("devices/upgrade/views/{viewId}")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.8", "v1.0")]
        [CreateScheduledTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        public async Task<IActionResult> UpdateFirmware(int viewId, [FromQuery]bool upgradeConflictedDevices, [FromBody]FirmwareUpgradeRequest taskModel)
        {
            // The view variant takes no device ids; the devices come from the view inside the
            // service. The upgradeConflictedDevices query flag binds to false when it is absent
            // from the query.
            if (viewId <= 0)
            {
                return BadRequest("A view id cannot be less or equal 0");
            }

            if (taskModel == null)
            {
                return BadRequest("Task model is invalid");
            }

            if (string.IsNullOrWhiteSpace(taskModel.PackageId))
            {
                return BadRequest("Package ID is empty");
            }

            if (!taskModel.AcknowledgeRisks)
            {
                return BadRequest("User does not acknowledge firmware upgrade risks");
            }

            int taskId;

            try
            {
                // Only FileNotFoundException is mapped here; a NotSupportedException from this
                // service call is not caught in this action.
                taskId = await firmwareUpgradeService.CreateFirmwareUpgradeTaskAsync(viewId, upgradeConflictedDevices, taskModel, HttpContext.Authentication.GetUserLogin());
            }
            catch (FileNotFoundException)
            {
                return BadRequest("A package was not found");
            }

            return Ok(taskId);
        }

        /// <summary>
        /// Operation for edit or resubmit task for upgrade firmware on devices.
        /// </summary>
        /// <param name="taskId">Firmware upgrade task id.</param>
        /// <param name="deviceIds">Ids of devices.</param>
        /// <param name="taskModel">Firmware upgrade task parameters.</param>
        /// <returns>Task id.</returns>
        [HttpPut]
        [Route("devices/upgrade/tasks/{taskId}")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.8", "v1.0")]
        [DeviceStatus("deviceIds", createConflictOnExecuted: false, createConflictOnUnreachable: false, createConflictOnPending: false)]
        [CreateScheduledTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        public async Task<IActionResult> UpdateFirmware(int taskId, [FromQuery]string[] deviceIds, [FromBody]FirmwareUpgradeRequest taskModel)
        {
            // The task id comes from the route and must be positive; it identifies the existing
            // task to edit or resubmit.
            if (taskId <= 0)
            {
                return BadRequest("A task id cannot be less or equal 0");
            }

            if (deviceIds == null || !deviceIds.Any())
            {
                return BadRequest("Device ids cannot be empty");
            }

            if (taskModel == null)
            {
                return BadRequest("Task model is invalid");
            }

            if (string.IsNullOrWhiteSpace(taskModel.PackageId))
            {
                return BadRequest("Package ID is empty");
            }

            if (!taskModel.AcknowledgeRisks)
            {
                return BadRequest("User does not acknowledge firmware upgrade risks");
            }

            int newTaskId;

            try
            {
                // The response carries the id returned by the service, which can differ from the
                // taskId in the route, so callers should use the returned value.
                newTaskId = await firmwareUpgradeService.EditOrResubmitFirmwareUpgradeTaskAsync(taskId, deviceIds, taskModel, HttpContext.Authentication.GetUserLogin());
            }
            catch (FileNotFoundException ex)
            {
                // Unlike the create actions, the exception's own message is returned as the 400
                // body rather than a fixed text.
                return BadRequest(ex.Message);
            }
            catch (NotSupportedException)
            {
                return BadRequest("A task was not created. Package is not supported");
            }

            return Ok(newTaskId);
        }

        /// <summary>
        /// Operation for edit or resubmit task for upgrade firmware on devices.
        /// </summary>
        /// <param name="taskId">Firmware upgrade task id.</param>
        /// <param name="viewId">Id of view.</param>
        /// <param name="upgradeConflictedDevices">Flag indicates that task is resubmitted by user and conflicted devices should be updated.</param>
        /// <param name="taskModel">Firmware upgrade task parameters.</param>
        /// <returns>Task id.</returns>
        [HttpPut]
        [Route("devices/upgrade/tasks/{taskId}/views/{viewId}")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.8", "v1.0")]
        [CreateScheduledTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        public async Task<IActionResult> UpdateFirmware(int taskId, int viewId, [FromQuery]bool upgradeConflictedDevices, [FromBody]FirmwareUpgradeRequest taskModel)
        {
            // The route supplies two ids and both must be positive; the task id is checked first,
            // so a request where both are 0 reports the task id.
            if (taskId <= 0)
            {
                return BadRequest("A task id cannot be less or equal 0");
            }

            if (viewId <= 0)
            {
                return BadRequest("A view id cannot be less or equal 0");
            }

            if (taskModel == null)
            {
                return BadRequest("Task model is invalid");
            }

            if (string.IsNullOrWhiteSpace(taskModel.PackageId))
            {
                return BadRequest("Package ID is empty");
            }

            if (!taskModel.AcknowledgeRisks)
            {
                return BadRequest("User does not acknowledge firmware upgrade risks");
            }

            int newTaskId;

            try
            {
                // Same edit-or-resubmit call as the device-id overload, but the devices come from
                // the view and the conflicted-devices flag; only FileNotFoundException is mapped
                // to 400 here.
                newTaskId = await firmwareUpgradeService.EditOrResubmitFirmwareUpgradeTaskAsync(taskId, viewId, upgradeConflictedDevices, taskModel, HttpContext.Authentication.GetUserLogin());
            }
            catch (FileNotFoundException ex)
            {
                return BadRequest(ex.Message);
            }

            return Ok(newTaskId);
        }

        /// <summary>
        /// Operation for validation uploaded earlier package.
        /// </summary>
        /// <param name="uploadedPackageValidationModel">Uploaded package validation model.</param>
        /// <returns>
        /// The result of validation.
        /// </returns>
        [HttpPost]
        [Route("devices/validate")]
        [Produces(typeof(PackageValidationResult))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(PackageValidationResult))]
        [SwaggerResponseExample(typeof(PackageValidationResult), typeof(PackageValidationResultExample))]
        [Versions("v0.9")]
        public async Task<IActionResult> ValidateUploadedPackage([FromBody]UploadedPackageValidationModel uploadedPackageValidationModel)
        {
            // A null body and a blank PackageId share one message; the model's own IsValid then
            // requires that it names devices or a view.
            if (uploadedPackageValidationModel == null || string.IsNullOrWhiteSpace(uploadedPackageValidationModel.PackageId))
            {
                return BadRequest("A package cannot be empty");
            }

            if (!uploadedPackageValidationModel.IsValid())
            {
                return BadRequest("Model should contain devices or view");
            }

            // No exceptions are caught here, so any service failure leaves the action.
            PackageValidationResult result = await firmwareUpgradeService.ValidateUploadedPackage(uploadedPackageValidationModel);

            return Ok(result);
        }

        /// <summary>
        /// Operation for getting task operations for Firmware Upgrade.
        /// </summary>
        /// <param name="firmwareUpgradeConfigurationInfo">Firmware upgrade configuration information.</param>
        /// <returns>
        /// The FW Upgrade task operations.
        /// </returns>
        [HttpPost]
        [Route("operations")]
        [Versions("v0.8")]
        public async Task<IActionResult> GetOperations([FromBody]FirmwareUpgradeConfigurationInfo firmwareUpgradeConfigurationInfo)
        {
            // A body needs either a FirmwareUpgradeInfo or a non-empty PackageId. When both are
            // present, the service receives the whole object and decides which to use.
            if (firmwareUpgradeConfigurationInfo == null)
            {
                return BadRequest("Request was null");
            }

            if (firmwareUpgradeConfigurationInfo.FirmwareUpgradeInfo == null && string.IsNullOrEmpty(firmwareUpgradeConfigurationInfo.PackageId))
            {
                return BadRequest("Invalid firmware upgrade configuration information");
            }

            IEnumerable<Operation> operations;

            try
            {
                // The service builds the operation definitions from the configuration; if it
                // cannot find the referenced package, the resulting FileNotFoundException becomes
                // a 400.
                operations = await firmwareUpgradeService.GetFirmwareUpgradeOperationDefinition(firmwareUpgradeConfigurationInfo);
            }
            catch (FileNotFoundException)
            {
                return BadRequest("Package was not found");
            }

            // The operations are written with JsonResult, not Ok, so they are serialized as JSON
            // directly instead of going through content negotiation.
            return new JsonResult(operations);
        }

        /// <summary>
        /// Operation for getting model.
        /// </summary>
        /// <param name="operations">Operations definition.</param>
        /// <returns>
        /// Model of auto configuration.
        /// </returns>
        [HttpPost]
        [Route("model")]
        [Produces(typeof(FirmwareUpgradeConfigurationInfo))]
        [Versions("v0.8")]
        public IActionResult GetModel([FromBody]IEnumerable<Operation> operations)
        {
            // Stays null unless a FirmwareUpgrade operation is found; in that case Ok is called
            // with null. A null request body makes the foreach below throw, since operations is
            // not checked.
            FirmwareUpgradeConfigurationInfo model = null;

            // Each FirmwareUpgrade operation overwrites the model, so the last one wins. For
            // example, with two such operations, the returned model holds the second one's
            // parameters, and operations of other types are skipped.
            foreach (Operation operation in operations)
            {
                if (operation.Type == OperationType.FirmwareUpgrade)
                {
                    // Parameters carries the FirmwareUpgradeInfo as a JSON string, which
                    // Newtonsoft.Json turns back into the object; malformed JSON throws out of the
                    // action.
                    var firmwareUpgradeInfo = JsonConvert.DeserializeObject<FirmwareUpgradeInfo>(operation.Parameters);

                    model = new FirmwareUpgradeConfigurationInfo
                    {
                        FirmwareUpgradeInfo = firmwareUpgradeInfo
                    };
                }
            }

            return Ok(model);
        }
              
        /// <inheritdoc cref="EventDependendController{T}.HandleNotifyEventRequest"/>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            // Only the finish of a persistent task (the upgrade tasks are persistent) and TaskFailed
            // reach the service; every other event type is ignored here.
            if (applicationEvent.EventType == ApplicationEventType.PersisTaskFinished ||
                applicationEvent.EventType == ApplicationEventType.TaskFailed)
            {
                // The whole event is handed over, so the service works out which upgrade task it
                // refers to and how to record the finish or failure.
                firmwareUpgradeService.HandleTaskFinish(applicationEvent);
            }
        }
    }
}
