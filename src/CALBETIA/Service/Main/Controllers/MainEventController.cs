/*
 * Reacts to the application-started event by clearing discovery tasks and then checking the access
 * token; other event types are ignored.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.Ioc;
using CALBETIA.Service.Main.Services;
using CALBETIA.Service.Main.Services.Abstract;
using System;

namespace CALBETIA.Service.Main.Controllers
{
    [ApplicationRoute(typeof(MainServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(MainEventController))]
    public class MainEventController : EventDependendController<MainEventController>
    {
        public MainEventController(ILogger<MainEventController> logger) : base(logger)
        {
        }

        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            switch (applicationEvent.EventType)
            {
                case ApplicationEventType.ApplicationStarted:
                    OnOBROVIKStartedHandler();
                    break;
            }
        }

        /// <summary>
        /// Order matters for failure handling. An exception from DeleteDiscoveryTasks is not caught
        /// here and skips the token check, while a token check error is only logged.
        /// </summary>
        private void OnOBROVIKStartedHandler()
        {
            // The service is resolved from the container at call time rather than injected.
            IoC.Instance().Get<IMainService>().DeleteDiscoveryTasks();
            try
            {
                DrsPostHelper.CheckAccessToken(_logger);
            }
            catch (Exception ex)
            {
                _logger.LogError($"Error occured during retrieving access token from CALBETIA App. Details {ex}");
            }
        }
    }
}
