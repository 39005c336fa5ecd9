/*
 * Handles events whose model is a TempTaskFinishedEventModel. It first runs the tasks set to
 * trigger on the event type, then posts the event to the registered services.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler
{
    public class TempTaskFinishedHandler : ApplicationEventHandler<ApplicationEventModel, TempTaskFinishedEventModel>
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
