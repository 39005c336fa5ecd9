/*
 * Contract for handling one event model, with the rule service available for lookups.
 */
using OBROVIK.Manager.Rule.Service.Abstract;

namespace OBROVIK.Manager.Rule.EventHandler.Abstract
{
    public interface IEventHandler<T>
    {
        void HandleEvent(T model, IRuleService ruleService);
    }
}
