/*
 * Manual-registration events, typed as GWManualRegisterdEventModel, need a service notice but no
 * triggered task, and this handler adds no operation targets.
 */
using System;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    public class GWManualRegisteredHandler : ApplicationEventHandler<ApplicationEventModel, GWManualRegisterdEventModel>
    {
        protected override bool IsTriggerTaskNeeded => false;

        protected override bool IsServiceNoticeNeeded => true;
    }
}
