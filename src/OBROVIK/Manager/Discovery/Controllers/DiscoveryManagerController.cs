/*
 * Serves an HTTP API under "discovery-service" for creating, editing, deleting, running and
 * inspecting network device discovery jobs, leaving storage and scheduling to the injected
 * IDiscoveryManager and recording user actions through IAuditLogManager. Each action that takes a
 * DiscoveryDetails body first runs IsDiscoveryDetailsObjectValid. It then replaces every password
 * the client did not flag as newly entered, from default settings when adding or discovering and
 * from the stored job when updating. Device counting and cancellation find the task manager
 * through the registry client and call it over HTTP with PostHelper. As an event-dependent
 * controller it also handles application events: when a discovery task finishes, it audits each
 * device discovered successfully, asks the manager for a completion notification and reports the
 * device ids to the rule manager service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Manager.Discovery.Handlers;
using OBROVIK.Manager.Discovery.Services;
using OBROVIK.Utility.AuditLogCore;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.DocumentationExamples.Discovery;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using Swashbuckle.SwaggerGen.Annotations;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace OBROVIK.Manager.Discovery.Controllers
{
    /// <summary>
    /// Every route below is prefixed with "discovery-service". An exception an action does not
    /// catch itself goes to UnhandledExceptionFilter, which is given this controller's type.
    /// </summary>
    [AllowAnonymous]
    [Route("discovery-service")]
    [UnhandledExceptionFilter(typeof(DiscoveryManagerController))]
    public class DiscoveryManagerController : EventDependendController<DiscoveryManagerController>
    {
        #region Members

        /// <summary>
        /// The constructor stores this logger and also passes the same instance to the base class.
        /// </summary>
        private ILogger<DiscoveryManagerController> logger;

        /// <summary>
        /// Stores, schedules and looks up discovery jobs; every job-level action delegates to it.
        /// </summary>
        private readonly IDiscoveryManager discoveryManager;

        /// <summary>
        /// Used only to resolve the task manager's endpoint, once per request, for the direct HTTP
        /// calls in GetDiscoveredDevices and CancelDiscovery.
        /// </summary>
        private readonly IRegistryClient serviceRegistry;

        /// <summary>
        /// Add and update write one audit event each; delete and the task-finished handler open a
        /// session and write one entry per job or device.
        /// </summary>
        private readonly IAuditLogManager auditLogManager;

        #endregion

        #region Constructor

        /// <summary>
        /// All four dependencies come from dependency injection; log is also handed to the base
        /// event-listener controller.
        /// </summary>
        public DiscoveryManagerController(
            ILogger<DiscoveryManagerController> log,
            IDiscoveryManager discoveryMngr,
            IRegistryClient svcRegistry,
            IAuditLogManager auditLogSessionManager) : base(log)
        {
            logger = log;
            discoveryManager = discoveryMngr;
            serviceRegistry = svcRegistry;
            auditLogManager = auditLogSessionManager;
        }

        #endregion

        #region Controller actions

        #region Discovery results

        /// <summary>
        /// Gets status of the discovery task.<para />
        /// </summary>
        /// <param name="taskId">Discovery task Id</param>
        /// <returns>Discovery status</returns>
        [HttpGet]
        [Route("status/{taskId}")]
        [Produces(typeof(DiscoveryStatus))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DiscoveryStatus))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetDiscoveryTaskStatus(int taskId)
        {
            // Only negative ids are rejected here; zero is passed through to the manager.
            if (taskId < 0)
            {
                _logger.LogWarning("GetDiscoveryTaskStatus(): Invalid taskId");

                return new BadRequestObjectResult("Task Id should be greater than 0");
            }

            // The status comes entirely from the manager; this action does not reshape it.
            DiscoveryStatus discoveryStatus = await discoveryManager.GetDiscoveryTaskStatus(taskId);

            return new OkObjectResult(discoveryStatus);
        }

        #endregion

        #region Discovery task

        /// <summary>
        /// Add new discovery task.<para />
        /// </summary>
        /// <param name="discoveryDetails">Discovery details</param>
        /// <returns>Adding result</returns>
        [HttpPost]
        [Route("add-settings")]
        [Produces(typeof(HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.9")]
        public async Task<IActionResult> AddDiscoveryTask([FromBody] DiscoveryDetails discoveryDetails)
        {
            // Set by IsDiscoveryDetailsObjectValid; on failure it already holds the 400 or 501
            // response, which is returned unchanged.
            IActionResult validationResult;

            // Validate taskDetails object
            if (!IsDiscoveryDetailsObjectValid(discoveryDetails, out validationResult))
            {
                return validationResult;
            }

            // A password is replaced with the default unless its IsNewPasswordSet flag is true. If
            // the flags object is null, all three are replaced. For example, with only
            // IsNewSnmpv3PasswordSet true, the SNMPv3 password from the body is kept while the
            // CCRX and login passwords come from the defaults. Validation has already ensured
            // DeviceConnectionParams is not null.
            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
            {
                // Each of the three blocks loads its own copy of the defaults with argument true,
                // so up to three loads happen per request.
                DiscoveryDetails discoveryDefaultSettings = DefaultConfigurationHandler.GetDefaultDiscoverySettings(true);

                discoveryDetails.DeviceConnectionParams.CommandCenterPassword =
                    discoveryDefaultSettings.DeviceConnectionParams.CommandCenterPassword;
            }

            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
            {
                DiscoveryDetails discoveryDefaultSettings = DefaultConfigurationHandler.GetDefaultDiscoverySettings(true);

                discoveryDetails.DeviceConnectionParams.SnmpV3Password =
                    discoveryDefaultSettings.DeviceConnectionParams.SnmpV3Password;
            }

            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
            {
                DiscoveryDetails discoveryDefaultSettings = DefaultConfigurationHandler.GetDefaultDiscoverySettings(true);

                discoveryDetails.DeviceConnectionParams.LoginPassword = discoveryDefaultSettings.DeviceConnectionParams.LoginPassword;
            }

            // The same login is recorded as the job's owner in the manager and as the user in the
            // audit entry.
            String loginUser = HttpContext.Authentication.GetUserLogin();

            // The result of this call is not inspected, so the success audit entry and the 200
            // response follow whenever it returns without throwing.
            discoveryManager.AddDiscoveryTask(discoveryDetails, loginUser);

            // The job's Label, not its job name, is written as the audit detail.
            auditLogManager.WriteEvent(loginUser,
                AuditEventType.TaskManager_SaveTaskTemplateSuccess,
                AuditOutcome.Success,
                discoveryDetails.Label);

            return new OkResult();
        }

        /// <summary>
        /// Run discovery task.<para />
        /// Adds discovery task to the Task Manager
        /// </summary>
        /// <param name="jobName">Job Name</param>
        /// <returns>Task identifier</returns>
        [HttpPost]
        [Route("run/{jobName}")]
        [Produces(typeof(HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.9")]
        public async Task<IActionResult> RunDiscoveryTask(string jobName)
        {
            // Null or empty names get a 400; a name of only whitespace still reaches the manager.
            if (string.IsNullOrEmpty(jobName))
            {
                _logger.LogWarning("RunDiscoveryTask(): Invalid job name");

                return new BadRequestObjectResult("Job Name can't be empty");
            }

            // The manager returns the id of the task it started; a client can poll status/{taskId}
            // with it.
            int taskId = await discoveryManager.RunDiscoveryTask(jobName, HttpContext.Authentication.GetUserLogin());

            return new OkObjectResult(taskId);
        }

        /// <summary>
        /// Deletes discovery tasks.<para />
        /// </summary>
        /// <param name="jobNames">Collection of discovery jobs names</param>
        /// <returns>Saving result</returns>
        [HttpDelete]
        [Route("delete")]
        [Produces(typeof(DiscoveryDetails))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DiscoveryDetails))]
        [Versions("v0.9")]
        public async Task<IActionResult> DeleteDiscoveryTask([FromQuery] String[] jobNames)
        {
            // Only a missing array is rejected. An empty array deletes nothing and writes no audit
            // entries, yet still returns 200.
            if (jobNames == null)
            {
                _logger.LogWarning("DeleteDiscoveryTask(): Invalid definitions");

                return new BadRequestObjectResult("Invalid definitions");
            }

            // Scheduled jobs are read before the deletion so the labels of the removed jobs can
            // still be looked up for the audit log.
            IEnumerable<DiscoveryBaseInfo> jobs = discoveryManager.GetDiscoveryScheduledTasks().Result;

            discoveryManager.DeleteDiscoveryJobs(jobNames);

            String loginUser = HttpContext.Authentication.GetUserLogin();

            // Disposing the session at the end of the using block closes it after one entry per
            // requested name.
            using (AuditLogSession auditLogSession = auditLogManager.CreateAuditLogSession(loginUser))
            {
                // Each name is audited with the label of the matching scheduled job, or with the
                // raw name if none matches. For example, names "a" and "b", where only "a" is
                // scheduled with label "Nightly", produce the entries "Nightly" and "b".
                foreach (String name in jobNames)
                {
                    auditLogSession.Write(AuditEventType.TaskManager_DeleteTaskTemplate,
                        AuditOutcome.Success,
                        jobs.FirstOrDefault(x => x.JobName == name)?.Label ?? name);
                }
            }

            return new OkResult();
        }

        /// <summary>
        /// Updates discovery task.<para />
        /// </summary>
        /// <param name="jobName">Job Name</param>
        /// <param name="discoveryDetails">Discovery details</param>
        /// <returns>Saving result</returns>
        [HttpPut]
        [Route("edit/{jobName}")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.9")]
        public async Task<IActionResult> UpdateDiscoveryTask(string jobName, [FromBody] DiscoveryDetails discoveryDetails)
        {
            // The body is validated before the job name is checked, so a missing body produces the
            // body error even when the name is also empty.
            IActionResult validationResult;

            // Validate discoveryDetails object
            if (!IsDiscoveryDetailsObjectValid(discoveryDetails, out validationResult))
            {
                return validationResult;
            }

            if (string.IsNullOrEmpty(jobName))
            {
                _logger.LogWarning("GetDiscoveryTask(): Invalid job name");

                return new BadRequestObjectResult("Job Name can't be empty");
            }

            // A password not flagged as newly entered is copied from the stored job. Clients
            // receive blanked passwords from GetDiscoveryTask and can send the job back with the
            // flags false, which keeps the stored secrets. Each block fetches the stored job
            // again.
            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
            {
                DiscoveryDetails discoveryOldDetails = await discoveryManager.GetDiscoveryJob(jobName);
                discoveryDetails.DeviceConnectionParams.CommandCenterPassword =
                    discoveryOldDetails.DeviceConnectionParams.CommandCenterPassword;
            }

            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
            {
                DiscoveryDetails discoveryOldDetails = await discoveryManager.GetDiscoveryJob(jobName);
                discoveryDetails.DeviceConnectionParams.SnmpV3Password =
                    discoveryOldDetails.DeviceConnectionParams.SnmpV3Password;
            }

            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
            {
                DiscoveryDetails discoveryOldDetails = await discoveryManager.GetDiscoveryJob(jobName);
                discoveryDetails.DeviceConnectionParams.LoginPassword = discoveryOldDetails.DeviceConnectionParams.LoginPassword;
            }
            // An update is a delete followed by a re-add. This must come after the three blocks
            // above, because they read the old passwords from the very job being deleted here.
            discoveryManager.DeleteDiscoveryJobs(new List<String>(new String[] { jobName }));



            // The job is re-added under the editing user's login, which replaces whatever owner
            // the deleted job had.
            String loginUser = HttpContext.Authentication.GetUserLogin();

            discoveryManager.AddDiscoveryTask(discoveryDetails, loginUser);

            // Audited as TaskManager_UpdateTaskTemplate with the new Label, even if the label
            // changed in this edit.
            auditLogManager.WriteEvent(loginUser,
                AuditEventType.TaskManager_UpdateTaskTemplate,
                AuditOutcome.Success,
                discoveryDetails.Label);

            return new OkResult();
        }

        /// <summary>
        /// Returns discovery details.<para />
        /// </summary>
        /// <param name="jobName">Job Name</param>
        /// <returns>Discovery details</returns>
        [HttpGet]
        [Route("view/{jobName}")]
        [Produces(typeof(DiscoveryDetails))]
        [SwaggerRequestExamples(typeof(DiscoveryDetails), typeof(DiscoveryDetailsExample))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DiscoveryDetails))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetDiscoveryTask(string jobName)
        {
            if (string.IsNullOrEmpty(jobName))
            {
                _logger.LogWarning("GetDiscoveryTask(): Invalid job name");

                return new BadRequestObjectResult("Job Name can't be empty");
            }

            // The job is returned as the manager gives it, apart from the password fields cleared
            // below.
            DiscoveryDetails discoveryDetails = await discoveryManager.GetDiscoveryJob(jobName);

            // All three passwords are cleared before the details go out, so the response never
            // carries the stored secrets. UpdateDiscoveryTask restores them when the client
            // returns the job with the new-password flags unset.
            if (discoveryDetails != null)
            {
                discoveryDetails.DeviceConnectionParams.LoginPassword = String.Empty;
                discoveryDetails.DeviceConnectionParams.SnmpV3Password = String.Empty;
                discoveryDetails.DeviceConnectionParams.CommandCenterPassword = String.Empty;
            }

            return new OkObjectResult(discoveryDetails);
        }

        /// <summary>
        /// Returns details of scheduled discovery tasks.<para />
        /// </summary>
        /// <returns>Details of scheduled discovery tasks</returns>
        [HttpGet]
        [Route("view-scheduled")]
        [Produces(typeof(IEnumerable<DiscoveryBaseInfo>))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<DiscoveryBaseInfo>))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetSheduledDiscoveryTasks()
        {
            // The list is returned exactly as the manager provides it; DeleteDiscoveryTask reads
            // the same list for audit labels.
            IEnumerable<DiscoveryBaseInfo> discoveryBaseInfoModels = await discoveryManager.GetDiscoveryScheduledTasks();

            return new OkObjectResult(discoveryBaseInfoModels);
        }

        /// <summary>
        /// Runs discovery task instantly.<para />
        /// </summary>
        /// <param name="discoveryDetails">Discovery details</param>
        /// <returns>Task identifier</returns>
        [HttpPost]
        [Route("discover")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v0.9")]
        public async Task<IActionResult> Discover([FromBody] DiscoveryDetails discoveryDetails)
        {
            IActionResult validationResult;

            // Validate taskDetails object
            if (!IsDiscoveryDetailsObjectValid(discoveryDetails, out validationResult))
            {
                return validationResult;
            }

            // Unlike AddDiscoveryTask, this method loads the defaults at most once, from the
            // manager, and shares them across the three password blocks. The variable stays null
            // when all three flags are true.
            DiscoveryDetails discoveryDefaultSettings = null;
            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
            {
                if (discoveryDefaultSettings == null)
                {
                    discoveryDefaultSettings = discoveryManager.GetDefaultDiscoverySettings(true);
                }

                discoveryDetails.DeviceConnectionParams.CommandCenterPassword =
                    discoveryDefaultSettings.DeviceConnectionParams.CommandCenterPassword;
            }

            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
            {
                if (discoveryDefaultSettings == null)
                {
                    discoveryDefaultSettings = discoveryManager.GetDefaultDiscoverySettings(true);
                }

                discoveryDetails.DeviceConnectionParams.SnmpV3Password =
                    discoveryDefaultSettings.DeviceConnectionParams.SnmpV3Password;
            }

            if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null ||
                !discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
            {
                if (discoveryDefaultSettings == null)
                {
                    discoveryDefaultSettings = discoveryManager.GetDefaultDiscoverySettings(true);
                }

                discoveryDetails.DeviceConnectionParams.LoginPassword = discoveryDefaultSettings.DeviceConnectionParams.LoginPassword;
            }

            //  Checking for active discovery job
            if (discoveryDetails.AutomaticDiscovery == null)
            {
                // A busy discovery blocks only one-off runs, where AutomaticDiscovery is null;
                // recurring jobs are scheduled anyway. A value of -1 means no discovery task is
                // active.
                int activeDiscoveryTaskId = discoveryManager.GetActiveDiscoveryTaskId();
                if (activeDiscoveryTaskId != -1)
                {
                    String message = $"Discover(): Active discovery task is found with ID = {activeDiscoveryTaskId}";
                    logger.LogWarning(message);
                    // Responds 409 with the active task's id as the body, so the client can follow
                    // that task instead of starting another.
                    return new ObjectResult(activeDiscoveryTaskId) { StatusCode = 409 };
                }
            }

            // The details are scheduled directly with a null second argument, without being stored
            // as a named job. The task id from the manager is returned.
            int taskId = await discoveryManager.ScheduleDiscovery(discoveryDetails, null);

            return new OkObjectResult(taskId);
        }

        #endregion

        #region Discovery devices

        /// <summary>
        /// Returns devices count found during discovery task for given taskId.<para />
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <returns>Found devices count</returns>
        [HttpGet]
        [Route("discovered-devices/{taskId}")]
        [Produces(typeof(int?))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int?))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetDiscoveredDevices(int taskId)
        {
            // As in GetDiscoveryTaskStatus, only negative ids are rejected.
            if (taskId < 0)
            {
                _logger.LogWarning("GetDiscoveredDevices(): Invalid taskId");

                return new BadRequestObjectResult("Task Id should be greater than 0");
            }

            const ServiceName TaskManager = ServiceName.TaskManager;

            // The task manager's address is looked up in the service registry on every call.
            var serviceDefinition = await serviceRegistry.GetService(TaskManager);

            // Fetches the task's details from the task manager. Their JsonDefinitions field is
            // expected to hold a serialized ScheduleTaskRequest listing the task's targets.
            var taskResult = await PostHelper.GetRequest<TaskDetailsResult>(TaskRoutes.TaskRouteHelper(serviceDefinition.ServiceEndpoint.ToString(), "tasks/{taskId}/details", taskId.ToString()));

            // This check and the two after it all answer 500 with the same text: no definitions,
            // definitions that deserialize to null, or a request with no targets.
            if (String.IsNullOrEmpty(taskResult.TaskDetails.JsonDefinitions))
            {
                return new ObjectResult("Unable to retrieve task targets") { StatusCode = 500 };
            }

            var request = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskResult.TaskDetails.JsonDefinitions);

            if (request == null)
            {
                return new ObjectResult("Unable to retrieve task targets") { StatusCode = 500 };
            }

            var targets = request.Targets;
            if (targets == null || targets.Count == 0)
            {
                return new ObjectResult("Unable to retrieve task targets") { StatusCode = 500 };
            }

            // Only targets of type IpAdress are counted. For example, with three targets of which
            // two are IP addresses, two values are looked up, and the count is however many device
            // ids the data access returns for them.
            var targetsIds = targets.Where(t => t.TargetType == TargetType.IpAdress).Select(t => t.Target).ToList();
            // The device data access is resolved from the IoC container instead of being injected;
            // it is called with false as its second argument.
            var devicesIds = IoC.Instance().Get<IDeviceDataAccess>().GetDeviceIds(targetsIds, false);
            // Enumerates the ids only to count them; the ids themselves are not returned.
            int devicesCount = devicesIds.Count();

            return new OkObjectResult(devicesCount);
        }

        #endregion

        #region Discovery settings

        /// <summary>
        /// Gets default discovery settings.<para />
        /// </summary>
        /// <remarks>
        /// Should be accessed for getting discovery default settings.<para />
        /// </remarks>
        /// <returns>Discovery details</returns>
        [HttpGet]
        [Route("settings")]
        [Produces(typeof(DiscoveryDetails))]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DiscoveryDetails))]
        [SwaggerResponseExamples(typeof(DiscoveryDetails), typeof(DiscoverySettingsExample))]
        [Versions("v0.8")]
        public IActionResult GetDiscoveryDefaultSettings()
        {
            try
            {
                // Loaded with argument false, whereas the password fallbacks in AddDiscoveryTask
                // pass true.
                DiscoveryDetails discoveryDetails = DefaultConfigurationHandler.GetDefaultDiscoverySettings(false);

                // A null result is reported as 500 instead of being returned as an empty 200.
                if (discoveryDetails == null)
                {
                    return new ObjectResult($"Discovery Default Settings were not loaded") { StatusCode = 500 };
                }

                return new OkObjectResult(discoveryDetails);
            }
            catch (Exception ex)
            {
                // Any exception is turned into a 500 carrying its message, so this action never
                // reaches the controller's unhandled exception filter.
                return new ObjectResult($"ERROR: GetDiscoveryDefaultSettings - {ex.Message}") { StatusCode = 500 };
            }
        }

        #endregion

        #region Discovery task cancellation

        /// <summary>
        /// Cancel scheduled (persisted) discovery job by unique task ID
        /// </summary>
        /// <param name="taskId">Task Id of discovery job</param>
        /// <returns>Action result indicating status of cancelled job (success or failure)</returns>
        [HttpGet]
        [Route("cancel/{taskId}")]
        [SwaggerResponse(HttpStatusCode.OK)]
        [Versions("v0.8")]
        public async Task<IActionResult> CancelDiscovery(int taskId)
        {
            const ServiceName TaskManager = ServiceName.TaskManager;

            // Resolved the same way as in GetDiscoveredDevices.
            var serviceDefinition = await serviceRegistry.GetService(TaskManager);

            string cancelTaskScheduleEndpoint = TaskRoutes.TaskRouteHelper(serviceDefinition.ServiceEndpoint.ToString(), "tasks/cancel", null);

            // The cancel endpoint accepts a list of ids; only this one id is sent.
            TaskIdsRequest taskIdsRequest = new TaskIdsRequest();
            taskIdsRequest.TaskIds = new int[] { taskId };
            // The returned task is not awaited and its result is not checked. The action answers
            // 200 without waiting for the task manager's reply.
            PostHelper.PostRequest<TaskIdsRequest>(
                cancelTaskScheduleEndpoint,
                taskIdsRequest);

            return new OkResult();
        }

        #endregion

        #region Is any task is scheduled

        /// <summary>
        /// Returns ID of the active discovery task
        /// </summary>
        /// <returns>Action result indicating status</returns>
        [HttpGet]
        [Route("active-discovery-task-id")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [Versions("v1.0")]
        public IActionResult GetActiveDiscoveryTaskId()
        {
            // A value of -1 means no discovery task is active; Discover relies on the same value.
            int taskId = discoveryManager.GetActiveDiscoveryTaskId();

            logger.LogDebug($"GetActiveDiscoveryTaskId(): Active discovery task ID = {taskId}");

            return new OkObjectResult(taskId);
        }

        /// <summary>
        /// Returns  discovery task existing information about any scheduled task.<para />
        /// </summary>
        /// <returns>Existing information</returns>
        [HttpGet]
        [Route("is_any_task_scheduled")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(Boolean))]
        [Versions("v0.9")]
        public async Task<IActionResult> IsAnyTaskScheduled()
        {
            // Only the count is taken from the manager; the response is just whether it is above
            // zero.
            int count = await discoveryManager.GetScheduledDiscoveryTasksCount();

            logger.LogDebug($"IsAnyTaskScheduled(): {count} scheduled discovery tasks has been found");

            // True for any count of one or more, false for zero.
            return new OkObjectResult(count > 0);
        }

        #endregion

        #endregion

        #region IEventListener implementation

        /// <summary>
        /// Subscription to task manager events.<para />
        /// </summary>
        /// <param name="applicationEvent">Received event</param>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            // Every incoming event is logged before filtering, including the ones ignored below.
            logger.LogDebug($"HandleNotifyEventRequest: {applicationEvent.EventType} ...");

            // Only TaskFinishedEvent is handled; every other event type returns here with no
            // effect.
            if (ApplicationEventType.TaskFinishedEvent != applicationEvent.EventType)
            {
                return;
            }

            // The event arguments carry the finished task's model as JSON; the payload is not
            // checked for null before use.
            var taskFinishedEvent = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(applicationEvent.EventArgs.Value);

            // Finished tasks with no Discover operation are ignored, so only discovery runs are
            // audited and reported.
            if (!taskFinishedEvent.OperationTypes.Contains(OperationType.Discover))
            {
                return;
            }

            // Collects the ids of devices discovered successfully, which are both audited and
            // reported to the rule manager.
            List<string> devices = new List<string>();

            // The task manager client comes from the IoC container and is waited on synchronously.
            // Each returned entry holds one operation's result as JSON.
            var operationDetailedResults = IoC.Instance().Get<ITaskManagerClient>().GetTempOpDetails(taskFinishedEvent.TaskId).Result;

            // The audit user is "System", because no request user exists when handling an event.
            using (AuditLogSession auditLogSession = auditLogManager.CreateAuditLogSession("System"))
            {
                foreach (var item in operationDetailedResults)
                {
                    // Entries whose JSON deserializes to null, or that carry no AdditionalParams,
                    // are skipped.
                    var jsonJobResult = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(item.jsonResult);
                    if (jsonJobResult == null || jsonJobResult.AdditionalParams == null)
                    {
                        continue;
                    }

                    // The "Result" entry of AdditionalParams holds a serialized DiscoveryJobResult
                    // for one device.
                    DiscoveryJobResult discoveryJobResult =
                        JsonConvert.DeserializeObject<DiscoveryJobResult>(jsonJobResult.AdditionalParams["Result"]);

                    // Only results marked Success are audited and collected; failed or unparsable
                    // ones are skipped.
                    if (discoveryJobResult == null || discoveryJobResult.JobResult != DiscoveryResultType.Success)
                    {
                        continue;
                    }

                    auditLogSession.Write(AuditEventType.Discovery_DeviceDiscovered,
                        AuditOutcome.Success,
                        discoveryJobResult.DeviceId);

                    devices.Add(discoveryJobResult.DeviceId);
                }
            }

            logger.LogDebug($"HandleNotifyEventRequest(): Discovered device Ids for Rule manager notification: {String.Join(", ", devices.ToArray())}");

            // The manager's completion notification is created after the loop, even if no device
            // was discovered.
            discoveryManager.CreateDiscoveryTaskFinishedNotification(taskFinishedEvent.TaskId);

            // DeviceIds may be an empty list when nothing was discovered; the event is still built
            // and sent.
            DevicesDiscoveredEventModel devicesDiscoveredEventModel = new DevicesDiscoveredEventModel
            {
                EventType = ApplicationEventType.DevicesDiscoveredEvent,
                DeviceIds = devices.ToList()
            };

            // Wrapped in the same envelope this handler receives: an event type plus the model
            // serialized into EventArgs.Value.
            ApplicationEvent customEvent = new ApplicationEvent()
            {
                EventType = ApplicationEventType.DevicesDiscoveredEvent,
                EventArgs = new ApplicationEventArgs()
                {
                    Value = JsonConvert.SerializeObject(devicesDiscoveredEventModel)
                }
            };

            // The rule manager's endpoint is resolved through its client, and this thread blocks
            // until the endpoint is known.
            string ruleEndpoint = IoC.Instance().Get<IRuleManagerClient>().GetServiceEndpoint().Result.ToString();
            string notifyEndpint = RuleRoutes.TaskRouteHelper(ruleEndpoint, "events/report", null);

            // The post is waited on synchronously; its result is only logged and does not change
            // anything else.
            var ruleNotifyresult = PostHelper.PostRequest(notifyEndpint, customEvent).Result;

            logger.LogDebug($"HandleNotifyEventRequest(): {applicationEvent.EventType}:  ruleNotifyresult: {ruleNotifyresult}");
        }

        #endregion

        #region Help methods

        /// <summary>
        /// Validates Discovery details object.<para />
        /// </summary>
        /// <param name="discoveryDetails">Discovery details</param>
        /// <param name="validationResult">Validation result</param>
        /// <returns></returns>
        private bool IsDiscoveryDetailsObjectValid(DiscoveryDetails discoveryDetails, out IActionResult validationResult)
        {
            // Starts as null so that the success path returns true with no result set.
            validationResult = null;

            // The checks run in order and the first failure decides the response. A body that
            // breaks several rules reports only the earliest one.
            if (discoveryDetails == null)
            {
                logger.LogWarning($"Discover: {nameof(discoveryDetails)} is null");
                validationResult = new BadRequestObjectResult($"{nameof(discoveryDetails)} is null");

                return false;
            }

            // At least one of the four discovery methods must be present. Several may be given
            // together, and each present one is checked below.
            if (discoveryDetails.ByLocalNetwork == null && discoveryDetails.ByAddresses == null
                && discoveryDetails.ByRangesAddresses == null && discoveryDetails.ByImportingAddresses == null)
            {
                logger.LogWarning($"Discover: Method should be selected");
                validationResult = new BadRequestObjectResult($"Discovery Method should be selected");

                return false;
            }

            // A local-network method must enable IPv4, IPv6 or both.
            if (discoveryDetails.ByLocalNetwork != null
                && discoveryDetails.ByLocalNetwork.UseIPv4 == false
                && discoveryDetails.ByLocalNetwork.UseIPv6 == false)
            {
                validationResult = new BadRequestObjectResult("By Local Network: At least one should be selected: IPv4, IPv6");

                return false;
            }

            if (discoveryDetails.ByAddresses != null)
            {
                // A present by-address method needs at least one address; a null list and an empty
                // list are treated the same.
                if (discoveryDetails.ByAddresses.Addresses == null ||
                    !discoveryDetails.ByAddresses.Addresses.Any())
                {
                    validationResult = new BadRequestObjectResult($"Addresses collection is empty");

                    return false;
                }
            }

            if (discoveryDetails.ByRangesAddresses != null)
            {
                // A present by-range method needs at least one range.
                if (discoveryDetails.ByRangesAddresses.RangesAddresses == null ||
                    !discoveryDetails.ByRangesAddresses.RangesAddresses.Any())
                {
                    validationResult = new BadRequestObjectResult($"Ranges addresses collection is empty");

                    return false;
                }
            }

            if (discoveryDetails.ByImportingAddresses != null)
            {
                // Imported addresses follow the same rule as ByAddresses and use the same error
                // text.
                if (discoveryDetails.ByImportingAddresses.Addresses == null ||
                    !discoveryDetails.ByImportingAddresses.Addresses.Any())
                {
                    validationResult = new BadRequestObjectResult($"Addresses collection is empty");

                    return false;
                }
            }

            // The callers dereference DeviceConnectionParams to apply the password rules, and that
            // is only reached after this check passes.
            if (discoveryDetails.DeviceConnectionParams == null)
            {
                validationResult = new BadRequestObjectResult($"Connection parameters are empty");

                return false;
            }

            // At least one SNMP variant must be enabled: v1/v2, v3 or both.
            if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv1v2 == false &&
                discoveryDetails.DeviceConnectionParams.IsUseSnmpv3 == false)
            {
                validationResult = new BadRequestObjectResult($"Connection parameters are invalid");
                return false;
            }

            // Field-level checks of the connection parameters are left to IsValidData; any false
            // result becomes a 400.
            if (discoveryDetails.DeviceConnectionParams.IsValidData() == false)
            {
                validationResult = new BadRequestObjectResult($"Connection parameters are not valid");
                return false;
            }

            // A present AutomaticDiscovery marks a recurring job, and it must pass the checks
            // below.
            if (discoveryDetails.AutomaticDiscovery != null)
            {
                // Reject 'On updates to network configuration' option until it is not supported
                if (discoveryDetails.AutomaticDiscovery.OnUpdatesToNetworkConfig)
                {
                    // Answers 501 Not Implemented instead of 400, which sets this case apart from
                    // the input errors above.
                    validationResult = new ObjectResult($"'On updates to network configuration' option is not implemented.") { StatusCode = 501 };
                    return false;
                }

                // If 'On updates to network configuration' is not supported, then automatic discovery schedule shouldn't be empty
                if (!discoveryDetails.AutomaticDiscovery.OnUpdatesToNetworkConfig)
                {
                    // Reached only when the option is off, because the previous branch returns
                    // otherwise. A missing schedule, or one with no Time, is rejected.
                    if (discoveryDetails.AutomaticDiscovery.Schedule == null ||
                        String.IsNullOrEmpty(discoveryDetails.AutomaticDiscovery.Schedule.Time))
                    {
                        validationResult = new BadRequestObjectResult("Specify options for automatic discovery");
                        return false;
                    }
                }
            }

            // Reached only when every check above has passed; validationResult stays null.
            return true;
        }
        #endregion
    }
}
