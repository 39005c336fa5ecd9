using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Manager.Rule.Service
{
    public class RuleService : IRuleService
    {
        private readonly ILogger<IRuleService> _logger;
        private readonly IRuleDataAccess _ruleDataAccess;
        private readonly IRegistryClient _registryClient;

        /// <summary>
        /// All three dependencies are required; a null one fails construction rather than the first
        /// request.
        /// </summary>
        public RuleService(ILogger<IRuleService> logger, IRuleDataAccess taskDataAccess, IRegistryClient registryClient)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
            if (taskDataAccess == null)
            {
                throw new ArgumentNullException("taskDataAccess");
            }
            if (registryClient == null)
            {
                throw new ArgumentNullException("registryClient");
            }
            _logger = logger;
            _ruleDataAccess = taskDataAccess;
            _registryClient = registryClient;
        }

        /// <summary>
        /// Runs the handler and logs any exception instead of rethrowing, so a failing handler
        /// never fails the reporting request.
        /// </summary>
        public void NotifyEvent(ApplicationEventModel model, IEventHandler<ApplicationEventModel> handler)
        {
            try
            {
                handler.HandleEvent(model, this);
            }
            catch (Exception e)
            {
                _logger.LogError($"{handler.GetType()}.HandleEvent() Exception Message: {e.Message}");
                _logger.LogError($"{handler.GetType()}.HandleEvent() Exception Stack Trace: {e.StackTrace}");
                _logger.LogError($"{handler.GetType()}.HandleEvent() Exception Inner Exception: {e.InnerException}");
            }
        }

        public List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int eventTypeId)
        {
            _logger.LogDebug("Get task trigger setting by eventType = {0}" , eventTypeId);
            return _ruleDataAccess.GetTriggerSettingForApplicationEvent(eventTypeId);
        }

        /// <summary>
        /// Blocks on the registry call; an exception from the client surfaces here and is caught by
        /// NotifyEvent.
        /// </summary>
        public IEnumerable<ServiceDefinition> GetServices(ApplicationEventType type)
        {
            _logger.LogDebug("Get all services by applicatoin event type = {0}", type);
            return _registryClient.GetServices(type).Result;
        }
    }
}
