/*
 * Handles events whose model is a MaintenanceEventModel by posting them to the services registered
 * for the event type. It starts no triggered tasks. A model of any other type fails with
 * InvalidCastException.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Maintenance;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    public class MaintenanceStartHandler : ApplicationEventHandler<ApplicationEventModel, MaintenanceEventModel>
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
                return false;
            }
        }
    }
}
