/*
 * CA certificate expiry events use the base ApplicationEventModel as their payload, need a service
 * notice and no triggered task, and add no targets.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    internal class SCEPCACertificateExpiredHandler : ApplicationEventHandler<ApplicationEventModel, ApplicationEventModel>
    {
        protected override bool IsTriggerTaskNeeded => false;

        protected override bool IsServiceNoticeNeeded => true;
    }
}
