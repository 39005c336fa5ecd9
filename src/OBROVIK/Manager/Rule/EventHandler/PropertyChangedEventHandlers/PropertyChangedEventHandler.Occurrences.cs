using System.Linq;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Manager.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public partial class PropertyChangedEventHandler
    {
        /// <summary>
        /// Fires the task when the change meets the trigger and the changes of the day up to it
        /// that meet the trigger, this one included, are more than the trigger's occurrences.
        /// </summary>
        protected virtual void ExecuteAfterXtimesDay(PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData, int eventTrackingId)
        {
            var descriptorfactory = GetDescriptorFactory();
            if (!descriptorfactory.IsDescriptorDefined(model.Property))
            {
                return;
            }

            var descriptor = descriptorfactory.GetPropertyDescriptor(model.Property);
            var triggerValue = descriptor.ConvertFromString(triggerData.triggerEventValue);
            var ruleChecker = new TrackedPropertyRuleCheckerFactory().GetRuleChecker(model.Property);
            if (!ruleChecker.IsQualifed(descriptor.ConvertFromString(model.OldValue), descriptor.ConvertFromString(model.NewValue), triggerValue))
            {
                return;
            }

            var counter = service.GetPastOneDayEvents(model.Property, model.DeviceId, eventTrackingId)
                .Select(oneEvent => JsonConvert.DeserializeObject<PropertyChangedInfo>(oneEvent.jsonValue))
                .Count(info => ruleChecker.IsQualifed(descriptor.ConvertFromString(info.OldValue), descriptor.ConvertFromString(info.NewValue), triggerValue));
            if (counter > triggerData.uiOccurence.Value)
            {
                IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(triggerData.taskId, CreateTargets(model.DeviceId));
            }
        }

        /// <summary>
        /// The alert of the trigger is checked on the device now; the rule job checks it again on
        /// its schedule until the hours have passed.
        /// </summary>
        protected void ExecuteAfterYHoursDay(PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData)
        {
            service.CheckUnresolvedAlert(triggerData.taskId, model.DeviceId, triggerData.triggerEventValue, triggerData.unresolvedTime ?? 0).Wait();
        }
    }
}
