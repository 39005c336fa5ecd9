/*
 * Handles a change to one device's tracked alert property. HandleEvent gets the device's view ids
 * and asks the rule service for the trigger settings that match the property, the device and those
 * views. It then hands each setting to FindAndExecuteTrigger. ExecuteEverytime decodes the old and
 * new alert lists and starts the setting's task through the task manager client, unless the new
 * alerts add nothing to the old ones.
 */
using OBROVIK.Manager.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Communication.Clients.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;

namespace OBROVIK.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class UnshrinkedAlertChangedEventHandler : PropertyChangedEventHandler
    {
        private readonly ILogger<UnshrinkedAlertChangedEventHandler> _logger = IoC.Instance().Get<ILogger<UnshrinkedAlertChangedEventHandler>>();
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // Device ids are passed through LogProtector.Hash before logging, so the raw id is not
            // written to the log.
            _logger.LogDebug("UnshrinkedAlertChangedEventHandler: Handling the device:" + LogProtector.Hash(model.DeviceId));
            _logger.LogDebug("UnshrinkedAlertChangedEventHandler:Fetching viewIds for device:" + LogProtector.Hash(model.DeviceId));
            // Get ViewIds
            var viewIds = GetViewIds(model.DeviceId);
            // ToList copies the view id sequence only to count it for this log line.
            _logger.LogDebug(string.Format("UnshrinkedAlertChangedEventHandler:ViewIds count fetched for device:{0} is {1}", LogProtector.Hash(model.DeviceId), viewIds.ToList().Count()));
            _logger.LogDebug("UnshrinkedAlertChangedEventHandler:Fetching trigger settings data");
           
            // Get all properties that needs to be checked
            var triggeredSettings = ruleService.GetTriggerSettingForPropertyChangedEvent((int)model.Property, model.DeviceId, viewIds);
            _logger.LogDebug(string.Format("UnshrinkedAlertChangedEventHandler:Trigger Settings data tasks count:{0}", triggeredSettings.Count()));
             // Foreach triggering property execute the associated task
            foreach (var triggeredSetting in triggeredSettings)
            {
                // The setting's triggerSettingId is cast to the TriggerSettings enum and passed
                // along with the setting itself, so each matching setting is dispatched on its
                // own.
                FindAndExecuteTrigger((TriggerSettings) triggeredSetting.triggerSettingId, model, ruleService, triggeredSetting, 0);
            }
        }

        protected override void ExecuteEverytime(PropertyChangedModel model, IRuleService service,
            TriggerSettingData triggerData)
        {
            _logger.LogDebug("UnshrinkedAlertChangedEventHandler: ExecuteEverytime called for the device:" + LogProtector.Hash(model.DeviceId));
            var factory = new TrackedPropertyDescriptorFactory();
            // The descriptor is chosen by the changed property, so the same decoding rules are
            // used for both the old and the new string values.
            var descriptor = factory.GetPropertyDescriptor(model.Property);
            var previousAlerts = descriptor.ConvertFromString(model.OldValue) as IEnumerable<DecodedAlert>;
            var latestAlerts = descriptor.ConvertFromString(model.NewValue) as IEnumerable<DecodedAlert>;
            // The check uses DecodedAlert equality. If old is {A} and new is {A}, or old is {A,B}
            // and new is {A}, there is no new alert, so the method returns without a task. If old
            // is {A} and new is {A,C}, C is new and the task runs. An empty new list skips the
            // check, so going from {A} to {} also runs the task.
            if (latestAlerts.Any() && !latestAlerts.Except(previousAlerts).Any())
            {
                return;
            }
            _logger.LogDebug("UnshrinkedAlertChangedEventHandler: Executing triggered task for target:" + LogProtector.Hash(model.DeviceId));
            var target = CreateTargets(model.DeviceId);
            // The task id comes from the trigger setting, and the target list is built from this
            // event's device id only.
            IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(triggerData.taskId, target);
        }
    }
}
