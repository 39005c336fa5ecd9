/*
 * Handles events whose model is a UserSessionBeginEventModel. It first runs the tasks set to
 * trigger on the event type, then posts the event to the registered services.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler
{
    public class UserSessionBeginHandler : ApplicationEventHandler<ApplicationEventModel, UserSessionBeginEventModel>
    {
        protected override bool IsServiceNoticeNeeded
        {
            get
            {
                return true;
            }
        }

        protected override bool IsTriggerTaskNeeded
        {
            get
            {
                return true;
            }
        }
    }
}
