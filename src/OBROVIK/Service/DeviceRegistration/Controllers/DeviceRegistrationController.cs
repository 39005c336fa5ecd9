/*
 * Turns device registration and unregistration requests into scheduled tasks, selected either by a
 * list of device IDs or by a view ID, and converts stored task operations to and from a direct
 * registration configuration. Each register or unregister action first has the injected
 * registration service fill passwords into the request's settings. It then either converts the
 * request and edits or resubmits an existing task, or creates a new task through the private send
 * helpers. Exceptions in those paths are logged at debug level and returned as 400 responses.
 * GetOperations and GetModel mirror each other: the first writes settings as JSON into an
 * Operation's Parameters, and the second reads them back with passwords blanked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Service.DeviceRegistration.Services.Abstract;
using OBROVIK.Service.View.Services;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor.DeviceRegistration;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.DeviceRegistration.Controllers;
using OBROVIK.Worker.DeviceRegistration.Services.Abstract;
using Newtonsoft.Json;
using Microsoft.Extensions.Logging;
using Swashbuckle.SwaggerGen.Annotations;
using System.Net;
using OBROVIK.Utility.Common.Security;

namespace OBROVIK.Service.DeviceRegistration.Controllers
{
    /// <summary>
    /// Passes its own type as the generic argument of the worker controller base, which supplies
    /// the logger used throughout; routing comes from the service descriptor type named in the
    /// attribute.
    /// </summary>
    [ApplicationRoute(typeof(DeviceRegistrationServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(DeviceRegistrationController))]
    public class DeviceRegistrationController : DeviceRegistrationWorkerController<DeviceRegistrationController>
    {
        /// <summary>
        /// Handles password filling, request conversion, task creation and task editing for every
        /// action here; it is separate from the worker service that the constructor hands to the
        /// base class.
        /// </summary>
        private readonly IDeviceRegistrationService service;

        public DeviceRegistrationController(IRequestContainer requestContainer, ILogger<DeviceRegistrationController> logger, IDeviceRegistrationService deviceRegistrationService, IDeviceRegistrationWorkerService deviceRegistrationWorkerService, IAuditLogManager _auditLogManager) :
            base(requestContainer, logger, deviceRegistrationWorkerService, _auditLogManager)
        {
            service = deviceRegistrationService;
        }


        /// <summary>
        /// Registers imported device(s) by a list of devices IDs
        /// </summary>
        /// <remark>
        /// To perform device registration using a list of devices IDs, which are selected from a devices list
        /// </remark>
        /// <param name="deviceIds">List of devices Ids</param>
        /// <param name="request">Configuration</param>
        /// <returns>If the operation was created successfully then returns HTTP status code OK (200) and operation Id. 
        /// Otherwise - an error HTTP status code with a description of the error</returns>
        [HttpPost]
        [AllowAnonymous] // the main service calls it server to server, with no session
        [Route("register-device")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> RegisterDevice(string[] deviceIds, [FromBody] ScheduleTaskDeviceRegistrationRequest request)
        {
            // The checks run in order, and the first null item found ends the request with a 400
            // that names it. For example, a null request body yields "request is null", and null
            // settings yield "RegistrationSettings is null", because nameof keeps only the last
            // member name.
            if (deviceIds == null)
            {
                return new BadRequestObjectResult(string.Format("{0} is null", nameof(deviceIds)));
            }

            if (request == null)
            {
                return new BadRequestObjectResult(string.Format("{0} is null", nameof(request)));
            }

            if (request.RegistrationSettings == null)
            {
                return new BadRequestObjectResult(string.Format("{0} is null", nameof(request.RegistrationSettings)));
            }

            try
            {
                // Runs before either branch, so whatever it sets on RegistrationSettings is
                // already in place when the request is converted or passed to task creation.
                service.FillPasswords(request.TaskId, request.RegistrationSettings, OperationType.RegisterDevice);

                // When ModifyTask is true, the request is converted into a DatabaseTask
                // ScheduleTaskRequest stamped with the caller's login, and it is applied to the
                // existing request.TaskId. Otherwise a brand-new task is created from the device
                // IDs.
                if (request.ModifyTask)
                {
                    ScheduleTaskRequest task = service.Convert(request, deviceIds, OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.DatabaseTask, OperationType.RegisterDevice, HttpContext.Authentication.GetUserLogin());
                    return await SendModifyTaskRequest(task, request.TaskId);
                }
                else
                {
                    return await SendNewTaskRequest(request, deviceIds, OperationType.RegisterDevice);
                }
            }
            catch (System.Exception ex)
            {
                // The message and stack trace go only to the debug log; the client receives a
                // fixed text with no exception details.
                logger.LogDebug(string.Format("Register Device was failed. Exception:{0}, {1}", ex.Message, ex.StackTrace));
                return new BadRequestObjectResult("Register device was failed");
            }
        }

        /// <summary>
        /// Registers imported device(s) by a view ID
        /// </summary>
        /// <remark>
        /// To perform device registration using a view ID, which is selected from a devices list.
        /// </remark>
        /// <param name="viewId">ID of a view of devices</param>
        /// <param name="request">Configuration</param>
        /// <returns>If the operation was created successfully then HTTP status code OK (200) and operation Id. 
        /// Otherwise - an error HTTP status code with a description of the error</returns>
        [HttpPost]
        [Route("register-device/{viewId}")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> RegisterDevice(int viewId, [FromBody] ScheduleTaskDeviceRegistrationRequest request)
        {
            // Follows the same fill, then modify-or-create flow as the device-ID overload, but the
            // view ID is passed to Convert and CreateTask in place of an ID array.
            try
            {
                service.FillPasswords(request.TaskId, request.RegistrationSettings, OperationType.RegisterDevice);

                if (request.ModifyTask)
                {
                    ScheduleTaskRequest task = service.Convert(request, viewId, OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.DatabaseTask, OperationType.RegisterDevice, HttpContext.Authentication.GetUserLogin());
                    return await SendModifyTaskRequest(task, request.TaskId);
                }
                else
                {
                    return await SendNewTaskRequest(request, viewId, OperationType.RegisterDevice);
                }
            }
            catch (System.Exception ex)
            {
                // As in the other actions, exception details are logged at debug level while the
                // caller gets a generic 400 message.
                logger.LogDebug(string.Format("Register devices by view id was failed. Exception:{0}, {1}", ex.Message, ex.StackTrace));
                return new BadRequestObjectResult("Register device was failed");
            }
        }

        /// <summary>
        /// Unregisters registered device(s) by list of devices IDs
        /// </summary>
        /// <remark>
        /// To perform device unregistration using a list of devices IDs, which are selected from a devices list
        /// </remark>
        /// <param name="deviceIds">List of devices Ids</param>
        /// <param name="request">Configuration</param>
        /// <returns>If the operation was created successfully then returns HTTP status code OK (200) and operation Id. 
        /// Otherwise - an error HTTP status code with a description of the error</returns>
        [HttpPost]
        [Route("unregister-device")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> UnregisterDevice(string[] deviceIds, [FromBody] ScheduleTaskDeviceRegistrationRequest request)
        {
            if (deviceIds == null)
            {
                return new BadRequestObjectResult(string.Format("{0} is null", nameof(deviceIds)));
            }

            if (request == null)
            {
                return new BadRequestObjectResult(string.Format("{0} is null", nameof(request)));
            }

            if (request.RegistrationSettings == null)
            {
                return new BadRequestObjectResult(string.Format("{0} is null", nameof(request.RegistrationSettings)));
            }

            try
            {
                service.FillPasswords(request.TaskId, request.RegistrationSettings, OperationType.UnregisterDevice);

                if (request.ModifyTask)
                {
                    ScheduleTaskRequest task = service.Convert(request, deviceIds, OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.DatabaseTask, OperationType.UnregisterDevice, HttpContext.Authentication.GetUserLogin());
                    return await SendModifyTaskRequest(task, request.TaskId);
                }
                else
                {
                    return await SendNewTaskRequest(request, deviceIds, OperationType.UnregisterDevice);
                }
            }
            catch (System.Exception ex)
            {
                logger.LogDebug(string.Format("Unregister device was failed. Exception:{0}, {1}", ex.Message, ex.StackTrace));
                return new BadRequestObjectResult("Unregister device was failed");
            }
        }

        /// <summary>
        /// Unregisters registered device(s) by view of devices ID
        /// </summary>
        /// <remark>
        /// To perform device unregistration using a view ID, which is selected from a devices list
        /// </remark>
        /// <param name="viewId">ID of a view of devices</param>
        /// <param name="request">Configuration</param>
        /// <returns>If the operation was created successfully then returns HTTP status code OK (200) and operation Id. 
        /// Otherwise - an error HTTP status code with a description of the error</returns>
        [HttpPost]
        [Route("unregister-device/{viewId}")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> UnregisterDevice(int viewId, [FromBody] ScheduleTaskDeviceRegistrationRequest request)
        {
            // This local variable shadows the field of the same name, which is why the
            // registration calls below must use this.service to reach the injected registration
            // service.
            IViewService service = IoC.Instance().Get<IViewService>();

            service.GetViewDeviceIds(viewId);

            try
            {
                // Uses the UnregisterDevice operation type, so the settings are prepared for
                // unregistration rather than registration.
                this.service.FillPasswords(request.TaskId, request.RegistrationSettings, OperationType.UnregisterDevice);

                if (request.ModifyTask)
                {
                    ScheduleTaskRequest task = this.service.Convert(request, viewId, OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.DatabaseTask, OperationType.UnregisterDevice, HttpContext.Authentication.GetUserLogin());
                    return await SendModifyTaskRequest(task, request.TaskId);
                }
                else
                {
                    return await SendNewTaskRequest(request, viewId, OperationType.UnregisterDevice);
                }
            }
            catch (System.Exception ex)
            {
                logger.LogDebug(string.Format("Unregister devices by view id was failed. Exception:{0}, {1}", ex.Message, ex.StackTrace));
                return new BadRequestObjectResult("Unregister device was failed");
            }
        }

        /// <summary>
        /// Builds a one-item operation list from a direct configuration. IsRegistration picks the
        /// operation type, passwords for taskId are filled into the settings, and then the settings
        /// are serialized as the operation's Parameters.
        /// </summary>
        [HttpPost]
        [Route("operations/{taskId}")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetOperations(int taskId, [FromBody] DirectRegistrationConfiguration configuration)
        {
            OperationType operation = configuration.IsRegistration ? OperationType.RegisterDevice : OperationType.UnregisterDevice;
            
            service.FillPasswords(taskId, configuration.RegistrationSettings, operation);

            Operation op = new Operation()
            {
                Type = operation,
                Parameters = JsonConvert.SerializeObject(configuration.RegistrationSettings)
            };
            return new OkObjectResult(new List<Operation>() { op });
        }

        [HttpPost]
        [Route("model")]
        [Produces(typeof(DirectRegistrationConfiguration))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // Only the first register or unregister operation is used; operations of other types,
            // and any later matching ones, are ignored.
            Operation op = operations.FirstOrDefault(o => o.Type == OperationType.RegisterDevice || o.Type == OperationType.UnregisterDevice);
            if (op == null)
            {
                // When no matching operation exists, the action logs an error but still answers
                // 200 with a null body, so callers must check for an empty model.
                logger.LogError("Operations is equals to null");

                return new OkObjectResult(null);
            }

            EncryptWithRijndaelAlgorithm crypt = EncryptWithRijndaelAlgorithm.Instance;
            // Parameters is expected to hold the JSON produced by GetOperations; the parsed
            // settings become the returned model.
            RegisterDevicesInfo info = JsonConvert.DeserializeObject<RegisterDevicesInfo>(op.Parameters);

            // Passwords are cleared before the model is returned, so the response never echoes
            // them. The proxy password is cleared only when a proxy is present, which avoids
            // dereferencing a null Proxy.
            info.Password = string.Empty;
            if (info.Proxy != null)
            {
                info.Proxy.Password = string.Empty;
            }

            // IsRegistration reverses the mapping in GetOperations: RegisterDevice gives true, and
            // UnregisterDevice gives false.
            DirectRegistrationConfiguration model = new DirectRegistrationConfiguration()
            {
                IsRegistration = op.Type == OperationType.RegisterDevice,
                RegistrationSettings = info
            };

            return new OkObjectResult(model);
        }

        /// <summary>
        /// Creates a DatabaseTask for the listed devices under the caller's login. A null task ID
        /// means creation failed and produces a 500; otherwise the new ID is returned as the body
        /// of a result with no explicit status code.
        /// </summary>
        private async Task<IActionResult> SendNewTaskRequest(ScheduleTaskDeviceRegistrationRequest request, string[] deviceIds, OperationType operationType)
        {
            int? taskId = await service.CreateTask(operationType, OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.DatabaseTask, request, deviceIds, HttpContext.Authentication.GetUserLogin());
            if (taskId == null)
            {
                return new ObjectResult("Create Task failed") { StatusCode = 500 };
            }

            logger.LogDebug("SendNewTaskRequest. taskId - {0}", taskId);
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Same as the device-ID version, except that the task is created for a view ID; a null
        /// result still maps to a 500.
        /// </summary>
        private async Task<IActionResult> SendNewTaskRequest(ScheduleTaskDeviceRegistrationRequest request, int viewId, OperationType operationType)
        {
            int? taskId = await service.CreateTask(operationType, OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.DatabaseTask, request, viewId, HttpContext.Authentication.GetUserLogin());
            if (taskId == null)
            {
                return new ObjectResult("Create Task failed") { StatusCode = 500 };
            }

            logger.LogDebug("SendNewTaskRequest. taskId - {0}", taskId);
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Edits or resubmits the task identified by oldTask. Any ID of zero or below, for example
        /// 0 when the client left TaskId unset, is rejected with a logged warning and a 400 before
        /// the service is called.
        /// </summary>
        private async Task<IActionResult> SendModifyTaskRequest(ScheduleTaskRequest request, int oldTask)
        {
            if (oldTask <= 0)
            {
                string message = "Modify Task Register Device. TaskId is 0";
                logger.LogWarning(message);
                return new BadRequestObjectResult(message);
            }

            // fill in the creator of the new resubmitted task
            request.CreatedBy = HttpContext.Authentication.GetUserLogin();

            // The integer returned by the service is logged and sent back as the response body, so
            // the caller learns which task ID the edit or resubmission produced.
            int task = await service.EditOrResubmitSetDeviceSettingsTask(oldTask, request);
            int? retVal = task;
            logger.LogDebug("Modify Task Register Device. taskId - {0}", retVal);
            return new ObjectResult(retVal);
        }
    }
}
