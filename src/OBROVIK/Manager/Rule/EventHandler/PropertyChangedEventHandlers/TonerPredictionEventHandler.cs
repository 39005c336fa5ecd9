/*
 * Runs the default property-change handling, then loads the trigger settings for property code 28
 * on the same device and views. Each of those settings runs through the descriptor-based
 * every-time check, whatever its setting type.
 */
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Manager.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;

namespace OBROVIK.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class TonerPredictionEventHandler : PropertyChangedEventHandler
    {
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            base.HandleEvent(model, ruleService);

            var viewIds = GetViewIds(model.DeviceId);

            var triggers = ruleService.GetTriggerSettingForPropertyChangedEvent(28, model.DeviceId, viewIds);
            foreach (var trigger in triggers)
            {
                ExecuteEverytime(model, ruleService, trigger);
            }
        }
    }
}
