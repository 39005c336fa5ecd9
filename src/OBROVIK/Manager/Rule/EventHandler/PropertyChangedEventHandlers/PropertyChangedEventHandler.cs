/*
 * Default processing for a device property change. The event is stored as JSON to get a tracking
 * id, the ids of views that contain the device are fetched from the device service, and each
 * trigger setting found for that property, device and views is dispatched by its setting type. The
 * every-time path converts the old, new and trigger values with a property descriptor, and fires
 * the trigger's task on the device when the property's rule checker accepts them. Derived handlers
 * override HandleEvent or the execute methods and reuse the dispatch, target and view helpers.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Manager.Rule.Model;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public partial class PropertyChangedEventHandler : IEventHandler<PropertyChangedModel>
    {
        /// <summary>
        /// Resolved from the IoC container each time a handler instance is created.
        /// </summary>
        private readonly ILogger<PropertyChangedEventHandler> _logger = IoC.Instance().Get<ILogger<PropertyChangedEventHandler>>();

        public virtual void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // Tracking comes before the trigger lookup so the id already exists for the daily
            // path, which receives it through FindAndExecuteTrigger.
            var currentEventTrackingId = ruleService.TrackPropertyChangedEventData(model.Property, model.DeviceId, JsonConvert.SerializeObject(model), model.Timestamp);
            _logger.LogDebug($"HandlerEvent(): successfully create event track ID = {currentEventTrackingId}");

            var viewIds = GetViewIds(model.DeviceId);

            var triggers = ruleService.GetTriggerSettingForPropertyChangedEvent((int)model.Property, model.DeviceId, viewIds);
            _logger.LogDebug($"HandlerEvent(): Trigger tasks found = {triggers.Select(x => x.taskId)}");
            foreach (var trigger in triggers)
            {
                FindAndExecuteTrigger((TriggerSettings)trigger.triggerSettingId, model, ruleService, trigger, currentEventTrackingId);
            }
        }
   
        /// <summary>
        /// Find and execute the correspoing trigger
        /// </summary>
        protected void FindAndExecuteTrigger(TriggerSettings type, PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData, int eventTrackingId)
        {
            // Only the three setting kinds below are handled. Any other value throws, which stops
            // the loop in HandleEvent before the remaining triggers run.
            switch (type)
            {
                case TriggerSettings.EveryTime:
                    ExecuteEverytime(model, service, triggerData);
                    break;

                case TriggerSettings.AfterEveryXtimesEveryDay:
                    ExecuteAfterXtimesDay(model, service, triggerData, eventTrackingId);

                    break;

                case TriggerSettings.AfterEveryYHoursEveryDay:
                    ExecuteAfterYHoursDay(model, service, triggerData);
                    break;

                default:
                    throw new Exception(string.Format($"No suitable event handler found for {type}"));
            }
        }

        protected virtual void ExecuteEverytime(PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData)
        {
            var descriptorfactory = GetDescriptorFactory();

            // Properties without a descriptor are skipped silently, so no conversion or rule check
            // is attempted for them.
            if (!descriptorfactory.IsDescriptorDefined(model.Property))
            {
                return;
            }

            var descriptor = descriptorfactory.GetPropertyDescriptor(model.Property);
            var oldValue = descriptor.ConvertFromString(model.OldValue);
            var newValue = descriptor.ConvertFromString(model.NewValue);
            // The trigger value goes through the same descriptor as the old and new values, so all
            // three reach the rule checker in one form.
            var triggerValue = descriptor.ConvertFromString(triggerData.triggerEventValue);

            var ruleChecker = new TrackedPropertyRuleCheckerFactory().GetRuleChecker(model.Property);

            //if the event rules was true with regards to model data, execute the required task.
            if (ruleChecker.IsQualifed(oldValue, newValue, triggerValue))
            {
                _logger.LogDebug($"ExecuteEverytime(): Fire task {triggerData.taskId} while old value = {oldValue}, new value = {newValue} and trigger value = {triggerValue} for device {LogProtector.Hash(model.DeviceId)}");
                var targets = CreateTargets(model.DeviceId);
                IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(triggerData.taskId, targets);
            }
        }

        /// <summary>
        /// Get the descriptor factory
        /// </summary>
        internal virtual ITrackedPropertyDescriptorFactory GetDescriptorFactory()
        {
            // A new factory is built on every call. Because the method is virtual, a derived type
            // can return a different factory.
            return new TrackedPropertyDescriptorFactory();
        }

        /// <summary>
        /// Create OperationTargets from device
        /// </summary>
        protected List<OperationTarget> CreateTargets(string deviceId)
        {
            // The result is always a one-element list naming the device, with the id passed
            // through as given.
            return new List<OperationTarget>()
            {
                new OperationTarget()
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                }
            };
        }

        protected IEnumerable<int> GetViewIds(string deviceId)
        {
            // The device service's endpoint comes from the registry client, and .Result blocks the
            // calling thread until the lookup finishes.
            var deviceModuleUrl = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.Device).Result.ServiceEndpoint.ToString();
            // The route template and the device id go to ViewRoutes.ViewRouteHelper to build the
            // request address. The reply is read as view ids, again waiting on .Result.
            return PostHelper.GetRequest<IEnumerable<int>>(ViewRoutes.ViewRouteHelper(deviceModuleUrl, "views/containing-device/{deviceId}", deviceId)).Result;
        }
    }
}
