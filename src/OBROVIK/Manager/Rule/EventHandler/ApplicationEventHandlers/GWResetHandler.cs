/*
 * Reset events typed as GWResetEventModel need a service notice and no triggered task, and this
 * handler adds no target logic.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    public class GWResetHandler : ApplicationEventHandler<ApplicationEventModel, GWResetEventModel>
    {
        protected override bool IsTriggerTaskNeeded => false;

        protected override bool IsServiceNoticeNeeded => true;
    }
}
