/*
 * Accepts application event notifications by HTTP POST, rejects empty ones, and passes each valid
 * event to a derived class's handler on a background task. The caller gets an immediate OK, and
 * handler failures are only logged.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Event;
using System;
using System.Threading.Tasks;

namespace OBROVIK.Utility.EventBase.Controllers
{
    [Authorize]
    public abstract class EventDependendController<T>
        : Controller where T : EventDependendController<T>
    {
        protected readonly ILogger<T> _logger;

        public EventDependendController(ILogger<T> logger)
        {
            if (logger == null)
                throw new ArgumentNullException(nameof(logger));

            _logger = logger;
        }

        [Route("notify-event")]
        [AllowAnonymous] // the rule manager notifies the services server to server, with no session
        [Produces(typeof(OkResult))]
        [HttpPost]
        [Versions("v0.8")]
        public IActionResult NotifyEventHappened([FromBody] ApplicationEvent applicationEvent)
        {
            // A missing body or an event type of NONE returns 400, and no handler work starts.
            if (applicationEvent == null || applicationEvent.EventType == ApplicationEventType.NONE)
            {
                return new BadRequestObjectResult("No reason to notify if no application event happened.");
            }

            _logger.LogDebug("Notification about new application event received: {0}", applicationEvent.EventType);

            // The task is not awaited, so 200 is returned before handling finishes and handler
            // errors never reach the caller.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    HandleNotifyEventRequest(applicationEvent);
                }
                catch (Exception ex)
                {
                    _logger.LogError("Unhandled exception in notify event." + ex.ToString());
                }
            });

            return new OkResult();
        }



        /// <summary>
        /// Called once for each accepted notification, on a background task.
        /// </summary>
        protected abstract void HandleNotifyEventRequest(ApplicationEvent applicationEvent);
    }
}
