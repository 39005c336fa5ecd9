/*
 * For maintenance-restart events carrying a GWMaintenanceRestartEventModel, only a service notice
 * is needed, with no triggered task and no target list of its own.
 */
using System;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    public class GWMaintenanceRestartHandler : ApplicationEventHandler<ApplicationEventModel, GWMaintenanceRestartEventModel>
    {
        protected override bool IsTriggerTaskNeeded => false;

        protected override bool IsServiceNoticeNeeded => true;
    }
}
