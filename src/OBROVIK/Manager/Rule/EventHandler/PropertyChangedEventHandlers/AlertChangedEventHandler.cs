/*
 * Handles changes to a device's alert set, where the old and new values are names of
 * TrackedDeviceAlert members combined bit by bit. Each event is first tracked to get an id, and
 * the flipped bits are stored as alert details under that id. The device's views are then used to
 * load the matching trigger settings, which the base class dispatches to the overrides below. Both
 * overrides test one trigger bit against the change: the every-time path looks only at the current
 * event, while the daily path also counts matching changes in the past day's tracked events.
 */
using Newtonsoft.Json;
using OBROVIK.Manager.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.RuleManager.CustomFormsModules.AdvanceEventManager;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using OBROVIK.DataAccess.Data.Rule.Model;

namespace OBROVIK.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class AlertChangedEventHandler : PropertyChangedEventHandler
    {
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // The returned tracking id ties the alert details and the daily count to this event,
            // so this call has to come first.
            var currentEventTrackingId = ruleService.TrackPropertyChangedEventData(model.Property, model.DeviceId, JsonConvert.SerializeObject(model), model.Timestamp);
            // An empty value means no alert, which is the enum's default. Any other text must
            // parse as TrackedDeviceAlert, or Enum.Parse throws.
            TrackedDeviceAlert newVal = string.IsNullOrEmpty(model.NewValue) ? default(TrackedDeviceAlert) : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.NewValue);
            TrackedDeviceAlert oldVal = string.IsNullOrEmpty(model.OldValue) ? default(TrackedDeviceAlert) : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.OldValue);
            // XOR keeps only the bits that differ. For example, old A|B and new B|C give A|C: A
            // was cleared and C was raised.
            TrackedDeviceAlert changed = newVal ^ oldVal;

            ruleService.CreateAlertDetails(currentEventTrackingId, (int)changed);
            var viewIds = GetViewIds(model.DeviceId);

            var triggers = ruleService.GetTriggerSettingForPropertyChangedEvent((int)model.Property, model.DeviceId, viewIds);
            foreach (var trigger in triggers)
            {
                FindAndExecuteTrigger((TriggerSettings)trigger.triggerSettingId, model, ruleService, trigger, currentEventTrackingId);
            }
        }

        protected override void ExecuteEverytime(PropertyChangedModel model, IRuleService ruleService, TriggerSettingData triggerData)
        {
           
            var val = (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), triggerData.triggerEventValue);

            var newVal = string.IsNullOrEmpty(model.NewValue) ? 0 : (long)(TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.NewValue);
            var oldVal = string.IsNullOrEmpty(model.OldValue) ? default(TrackedDeviceAlert) : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.OldValue);

            // The three tests ask whether the trigger bit flipped, whether it is set now and
            // whether it was set before. A flip with the bit set now means it was raised; a flip
            // with the bit set before means it was cleared.
            bool changedAtDeviceOccured = (((newVal ^ (long)oldVal) & (long)val)) != 0;
            bool exactChangeOccured = ((newVal & (long)val)) != 0;
            bool prevValueAlsoHasThisVal =((oldVal & val)) != 0;

            var targets = CreateTargets(model.DeviceId);
            // A raised bit fires both the occurred-every-time and the occurred-earlier-this-day
            // types, and a cleared bit fires no-longer-occurring. Any other trigger type fires
            // nothing.
            if ((changedAtDeviceOccured && exactChangeOccured && triggerData.triggerType == (int)TriggerData.OccurredEveryTime)
                ||(changedAtDeviceOccured && prevValueAlsoHasThisVal && triggerData.triggerType == (int)TriggerData.NoLongerOccurring)
                || (changedAtDeviceOccured && exactChangeOccured && triggerData.triggerType == (int)TriggerData.OccurredEarlierThisDay))
            {
                IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(triggerData.taskId, targets);
            }
        }

        protected override void ExecuteAfterXtimesDay(PropertyChangedModel model, IRuleService ruleService, TriggerSettingData triggerData, int eventTrackingId)
        {
            // uiOccurence must have a value here, because Value throws on a null nullable.
            var before_val = triggerData.uiOccurence.Value;
            var val = (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), triggerData.triggerEventValue);

            var newVal = string.IsNullOrEmpty(model.NewValue) ? default(TrackedDeviceAlert) : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.NewValue);
            var oldVal = string.IsNullOrEmpty(model.OldValue) ? default(TrackedDeviceAlert) : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.OldValue);

            var changedAtDeviceOccured = ((newVal ^ oldVal) & val) != 0;
            var exactChangeOccured = ((newVal & val)) != 0;
            // Only an event that raises the trigger bit can start the daily count. Clearing the
            // bit or leaving it unchanged returns at once.
            if (!changedAtDeviceOccured) return;
            if (!exactChangeOccured) return;

           var counter = 0;
            // Stored past events are parsed with Enum.Parse. An entry with an empty value
            // is read as no alert, as with the empty check used for the current model.
            foreach (var oneEvent in ruleService.GetPastOneDayEvents(model.Property, model.DeviceId,  eventTrackingId))
            {
                var info = JsonConvert.DeserializeObject<PropertyChangedInfo>(oneEvent.jsonValue);
                var newAlert = string.IsNullOrEmpty(info.NewValue) ? default(TrackedDeviceAlert) : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), info.NewValue);
                var oldAlert = string.IsNullOrEmpty(info.OldValue) ? default(TrackedDeviceAlert) : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), info.OldValue);
                var changedAlert = newAlert ^ oldAlert;

                // A past entry counts when it raised the same bit, using the same XOR and AND
                // tests as the current event.
                if ((((newAlert) & val)) != 0 && (((changedAlert) & val)) != 0)
                {
                    counter++;
                    // The task fires once the count passes uiOccurence; with 2, it fires on the
                    // third matching entry. The return limits this to one run per event.
                    if (counter > before_val)
                    {
                        var targets = CreateTargets(model.DeviceId);
                        IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(triggerData.taskId, targets);
                        return;
                    }
                }
            }
        }
    }
}
