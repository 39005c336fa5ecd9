/*
 * Gives the rule manager's event handlers their data and runs them: trigger settings and tracked
 * events come from the rule data access, and registered services come from the registry client.
 * NotifyEvent passes this service to the handler, so the handler calls back into the other methods
 * during HandleEvent, and any exception raised there ends in NotifyEvent's log.
 * CheckUnresolvedAlertInXHrsDys walks the stored trigger tasks and their devices, calling
 * CheckUnresolvedAlert for each pair. That method works out the alert flags on now from the
 * recorded changes and runs the task once an alert has stayed on long enough.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Rule.Service
{
    public class RuleService : IRuleService
    {
        /// <summary>
        /// The logger category is the interface type, not RuleService.
        /// </summary>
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
        public void NotifyEvent<T>(T model, IEventHandler<T> handler)
        {
            try
            {
                // Passing this lets the handler reach the trigger settings, services and tracking
                // methods below through the same instance.
                handler.HandleEvent(model, this);
            }
            catch (Exception e)
            {
                // One failure writes three separate error entries: the message, the stack trace
                // and the inner exception.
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

        public int TrackPropertyChangedEventData(TrackedProperty property, string deviceId, string jsonValue, long timestamp)
        {
            // The timestamp is in milliseconds and is converted to a DateTime before it is stored,
            // with the property's enum value as its id.
            return _ruleDataAccess.InsertEventTracking(deviceId, jsonValue, (int)property, DateTimeUtil.MilliSecToDateTime(timestamp));
        }

        public int CreateAlertDetails(int eventTrackingId, int alertFlag)
        {
            return _ruleDataAccess.CreateAlertDetails(eventTrackingId, alertFlag);
        }

        public IEnumerable<TriggerSettingData> GetTriggerSettingForPropertyChangedEvent(int devicePropertyId, string deviceId, IEnumerable<int> viewIds)
        {
            _logger.LogDebug("Get task trigger setting by property = {0}", devicePropertyId);
            return _ruleDataAccess.GetTriggerSettingForPropertyChangedEvent(devicePropertyId, deviceId, viewIds);
        }

        public IEnumerable<EventTrackingInfo> GetPastOneDayEvents(TrackedProperty property, string deviceId, int eventTrackingId)
        {
            return _ruleDataAccess.GetPastOneDayEvents(deviceId, (int)property, eventTrackingId);
        }

        /// <summary>
        /// The recorded alert details hold the flags that changed, so folding them with XOR gives
        /// the flags that are on now. The notification record keeps the task from running again
        /// until the alert goes off.
        /// </summary>
        public async System.Threading.Tasks.Task CheckUnresolvedAlert(int taskId, string deviceId, string alertValue, long hours)
        {
            // alertValue must be a TrackedDeviceAlert name or a numeric value; otherwise
            // Enum.Parse throws and the exception leaves this method, which also ends the loop in
            // CheckUnresolvedAlertInXHrsDys.
            var alert = (int)(TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), alertValue);
            // Example: recorded changes 0b0101 then 0b0100 fold to 0b0001, so only the lowest flag
            // is on now. With no changes the fold starts and stays at 0.
            var currentAlerts = _ruleDataAccess.GetDeviceAlertChanges(new[] { deviceId }).Aggregate(0, (alerts, change) => alerts ^ change.Alerts);
            if ((currentAlerts & alert) == 0)
            {
                // Once the alert is off, its stored notifications are cleared, so the task can run
                // again the next time the alert comes on.
                _ruleDataAccess.RemoveAlertNotifications(deviceId, alert);
                return;
            }

            var now = DateTime.UtcNow;
            // The search window runs from the Unix epoch to now, so it covers the whole recorded
            // history.
            var happened = _ruleDataAccess.GetTimeWhenAlertHappened(deviceId, alert, taskId, DateTime.UnixEpoch, now);
            // Example: with hours = 24 and now at 12:00 on day 2, a happening at 13:00 on day 1 is
            // too recent and returns, while one at 11:00 on day 1 goes on. A null result means no
            // time is recorded, so nothing runs. With hours = 0, any past happening qualifies.
            if (happened == null || happened.DateTime > now.AddHours(-hours))
            {
                return;
            }

            _logger.LogDebug("Alert {0} unresolved for {1} hours, run task {2}", alert, hours, taskId);
            // The notification is recorded before the task manager call is awaited, so it stays
            // recorded even if that call throws.
            _ruleDataAccess.AddAlertNotification(alert, deviceId, taskId);
            // The task gets a single target, the device itself.
            var targets = new List<OperationTarget> { new OperationTarget { Target = deviceId, TargetType = TargetType.Device } };
            await IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(taskId, targets);
        }

        /// <summary>
        /// The alert and the hours come from the trigger of the task's stored definition.
        /// </summary>
        public async System.Threading.Tasks.Task CheckUnresolvedAlertInXHrsDys()
        {
            foreach (var task in _ruleDataAccess.GetUnresolvedTriggerTasks())
            {
                var trigger = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.TaskJson).TriggerDefinition;
                foreach (var deviceId in _ruleDataAccess.GetTriggerTaskDevices(task.TaskId))
                {
                    // When the trigger has no time parameter, hours is 0 and the task runs as soon
                    // as the alert is on and a happening time is recorded.
                    await CheckUnresolvedAlert(task.TaskId, deviceId, trigger.TriggerValue, trigger.TriggerParams?.time?.time ?? 0);
                }
            }
        }
    }
}
