/*
 * Receives event reports from other services over HTTP and hands each to the rule service,
 * together with the handler for its kind. For an application event, two factories fetched from the
 * global IoC container on each request build a typed model and a handler from the event type. A
 * property report is split into one PropertyChangedModel per change, each paired with the handler
 * for that property. Both endpoints accept anonymous calls and return an empty 200 once every
 * NotifyEvent call has returned.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Manager.Rule.Factory;
using OBROVIK.Manager.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.RuleManager;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Rule.Controllers
{
    [Authorize]
    [ApplicationRoute(typeof(RuleManagerServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(RuleManagerController))]
    public class RuleManagerController : Controller
    {
        private readonly ILogger<RuleManagerController> _logger;
        private readonly IRuleService _ruleService;

        /// <summary>
        /// Both dependencies are required; a null argument throws ArgumentNullException when the
        /// controller is constructed.
        /// </summary>
        public RuleManagerController(ILogger<RuleManagerController> logger, IRuleService service)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            _logger = logger;
            _ruleService = service;
        }

        [HttpPost]
        [Route("events/report")]
        [AllowAnonymous] // the task manager and the services report events server to server, with no session
        [Versions("v0.8")]
        [Produces(typeof(OkResult))]
        public IActionResult ReportEvent([FromBody]ApplicationEvent request)
        {
            // A missing body binds to null and ends the request with an exception instead of a
            // 200.
            if (request == null)
            {
                _logger.LogDebug("event request is null");
                throw new ArgumentException("request");
            }
            _logger.LogDebug("Create event model for event type = {0}", request.EventType);
            // EventArgs.Value carries the event's model as JSON text, the same shape
            // ApplicationEventHandler produces with JsonConvert.
            var eventModel = IoC.Instance().Get<IEventModelFactory>().CreateApplicationEventModel(request.EventType, request.EventArgs.Value);
            _logger.LogDebug("Create event handler for event type = {0}", request.EventType);
            // The handler is chosen by the same event type. Its expected model type must match the
            // model the factory built, or HandleEvent throws InvalidCastException.
            var eventHandler = IoC.Instance().Get<IEventHandlerFactory>().CreateApplicationEventHandler(request.EventType);
            _ruleService.NotifyEvent(eventModel, eventHandler);
            return new OkResult();
        }

        /// <summary>
        /// Each changed property of the device goes to the handler of its property, as the
        /// events above go to theirs.
        /// </summary>
        [HttpPost]
        [Route("properties/report-changed/{deviceId}")]
        [AllowAnonymous] // the managers report server to server, with no session
        [Versions("v0.8")]
        [Produces(typeof(OkResult))]
        public IActionResult ReportPropertyChanged(string deviceId, [FromBody]PropertyEvent request)
        {
            if (request == null)
            {
                _logger.LogDebug("property event request is null");
                throw new ArgumentException("request");
            }
            // Each change is its own notification; an empty EventArgs list sends nothing and still
            // returns OK.
            foreach (var change in request.EventArgs)
            {
                var model = new PropertyChangedModel
                {
                    DeviceId = deviceId,
                    Property = change.Property,
                    OldValue = change.OldValue,
                    NewValue = change.NewValue,
                    Timestamp = change.Timestamp
                };
                // Unlike application events, the handler comes from a static factory method keyed
                // by the changed property. The device id from the route is copied into every
                // model.
                _ruleService.NotifyEvent(model, EventHandlerFactory.CreatePropertyChangedEventHandler(change.Property));
            }
            return new OkResult();
        }
    }
}
