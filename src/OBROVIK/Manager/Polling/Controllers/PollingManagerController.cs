/*
 * Exposes the polling HTTP endpoints and routes incoming application events to IPollingService.
 * Settings reads and task scheduling pass straight through to the service. Settings changes are
 * validated and written to the audit log under the caller's login. Events reach the
 * HandleNotifyEventRequest override and are dispatched by event type; an exception raised inside
 * that dispatch is caught and only logged.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Manager.Polling.Service.Abstract;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Security;
using Microsoft.AspNetCore.Authorization;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using Swashbuckle.SwaggerGen.Annotations;

namespace OBROVIK.Manager.Polling.Controllers
{
    /// <summary>
    /// Every action needs an authenticated caller except SchedulePollingTask, which opts out with
    /// AllowAnonymous.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(PollingManagerServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(PollingManagerController))]
    public class PollingManagerController : EventDependendController<PollingManagerController>
    {
        /// <summary>
        /// Service that every endpoint and event handler delegates to; it is assigned only in the
        /// constructor.
        /// </summary>
        IPollingService _pollingService;
        /// <summary>
        /// Receives one audit record per settings change request, on both the rejected and the
        /// accepted path.
        /// </summary>
        private IAuditLogManager _auditLogManager;

        /// <summary>
        /// A null logger or service throws ArgumentNullException; the audit log manager is stored
        /// as given.
        /// </summary>
        public PollingManagerController(ILogger<PollingManagerController> logger, IPollingService service,
                                        IAuditLogManager auditLogSessionManager
            ) : base(logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            _pollingService = service;
            _auditLogManager = auditLogSessionManager;
        }

        [HttpGet()]
        [Route("settings")]
        [Versions("v0.8")]
        [ProducesAttribute(typeof(PollingSettingsResult))]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, Type = typeof(PollingSettingsResult))]
        public IActionResult GetPollingSettings([FromQuery]string deviceId)
        {
            // The device id goes through LogProtector.Hash before it reaches the log, rather than
            // being written raw.
            _logger.LogDebug($"GetPollingSettings(): Getting polling settings. DeviceId = {LogProtector.Hash(deviceId)}");

            // A null, empty or whitespace-only deviceId falls back to the global settings, e.g.
            // deviceId="  " returns GetPollingSettings(); any other value asks for that device's
            // intervals.
            if (!string.IsNullOrWhiteSpace(deviceId))
            {
                return new OkObjectResult(_pollingService.GetPollingIntervalForDevice(deviceId));
            }

            return new OkObjectResult(_pollingService.GetPollingSettings());
        }

        [HttpPut()]
        [Route("settings")]
        [Versions("v0.8")]
        [ProducesAttribute(typeof(bool))]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, Type = typeof(bool))]
        public IActionResult ModifyPollingSettings([FromBody]ModifyPollingSettingsRequest request)
        {
            // The login is read before validation so that both the failure and the success audit
            // entries name the caller.
            string userName = HttpContext.Authentication.GetUserLogin();
            if (!request.IsValid())
            {
                _logger.LogDebug($"ModifyPollingSettings(): Invalid request");
                // A rejected request is audited as Failed, with four empty strings where the
                // frequencies would go, and is then answered with 400 and no body.
                _auditLogManager.WriteEvent(userName, AuditEventType.DevicePollingSettingsChanged, AuditOutcome.Failed, string.Empty, string.Empty, string.Empty, string.Empty);
                return new BadRequestResult();
            }

            // The request's dictionary entries are joined with semicolons into a single debug
            // line.
            _logger.LogDebug($"ModifyPollingSettings(): Modifying polling with values " + string.Join(";", request.ToDictionary()));

            var output = _pollingService.ModifyPollingSettings(request);
            // The success entry follows the service call and records, as strings, the requested
            // alert, device information, toner level and counter frequencies in that order.
            _auditLogManager.WriteEvent(userName, AuditEventType.DevicePollingSettingsChanged, AuditOutcome.Success,
                    request.AlertsFrequency.ToString(), request.DeviceInformationFrequency.ToString(),
                    request.TonerLevelFrequency.ToString(), request.CounterFrequency.ToString());

            return new OkObjectResult(output);

        }

        /// <summary>
        /// Returns the int the service produces for the scheduled task; only the task name is
        /// logged.
        /// </summary>
        [HttpPost()]
        [AllowAnonymous] // the device service schedules its refreshes here, server to server, with no session
        [Route("tasks/schedule")]
        [Versions("v0.8")]
        [ProducesAttribute(typeof(int))]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, Type = typeof(int))]
        public IActionResult SchedulePollingTask([FromBody]OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest request)
        {
            _logger.LogDebug($"SchedulePollingTask(): Request name {request.TaskName}.");
            return new OkObjectResult(_pollingService.SchedulePollingTask(request));
        }

        /// <summary>
        /// Each supported event type maps to one IPollingService handler; DevicePollingDone goes to
        /// DecrementActivityRating.
        /// </summary>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            _logger.LogDebug($"HandleNotifyEventRequest(): Event type {applicationEvent.EventType}");
            try
            {
                switch (applicationEvent.EventType)
                {
                    case ApplicationEventType.TaskFinished:
                        _pollingService.HandleTaskFinished(applicationEvent);
                        break;
                    case ApplicationEventType.NewDevicesDiscovered:
                        _pollingService.HandleNewDevicesDiscovered(applicationEvent);
                        break;
                    case ApplicationEventType.GWNewDevicesDiscovered:
                        _pollingService.HandleNewGWDevicesDiscovered(applicationEvent);
                        break;
                    case ApplicationEventType.DevicesDeleted:
                        _pollingService.HandleDevicesDeleted(applicationEvent);
                        break;
                    case ApplicationEventType.OBROVIKStarted:
                        _pollingService.HandleOBROVIKStarted(applicationEvent);
                        break;
                    case ApplicationEventType.DevicePollingDone:
                        _pollingService.DecrementActivityRating(applicationEvent);
                        break;
                    case ApplicationEventType.GWManualDiscovery:
                        _pollingService.HandleGWManualRegisterd(applicationEvent);
                        break;
                    // An unknown type is logged as a warning and then thrown, but the catch below
                    // takes it, so the caller sees no error.
                    default:
                        _logger.LogWarning($"HandleNotifyEventRequest. Event type {applicationEvent.EventType} unsupported but was handled.");
                        throw new ArgumentException("Event type unsupported");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the handlers, including the unsupported-type one, ends here
                // and is logged at debug level only.
                _logger.LogDebug(ex.ToString());
            }
        }

    }
}
