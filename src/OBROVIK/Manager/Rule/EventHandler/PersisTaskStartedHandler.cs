/*
 * Handles events whose model is a PersisTaskStartedEventModel by posting them to the services
 * registered for the event type. It starts no triggered tasks.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler 
{
    public class PersisTaskStartedHandler : ApplicationEventHandler<ApplicationEventModel, PersisTaskStartedEventModel> {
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
                return false;
            }
        }
    }
}
