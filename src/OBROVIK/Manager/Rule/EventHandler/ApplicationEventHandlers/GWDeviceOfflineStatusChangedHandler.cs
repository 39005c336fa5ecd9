/*
 * Offline-status changes use the plain ApplicationEventModel as their payload, need a service
 * notice and no triggered task, and build no targets of their own.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    public class GWDeviceOfflineStatusChangedHandler : ApplicationEventHandler<ApplicationEventModel, ApplicationEventModel>
    {
        protected override bool IsTriggerTaskNeeded => false;

        protected override bool IsServiceNoticeNeeded => true;
    }
}
