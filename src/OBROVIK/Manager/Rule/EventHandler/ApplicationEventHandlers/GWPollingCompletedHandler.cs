/*
 * Polling-completed events, carried in a GWPollingCompletedEventModel, need a service notice only,
 * with no triggered task and no target-building override.
 */
using System;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    public class GWPollingCompletedHandler : ApplicationEventHandler<ApplicationEventModel, GWPollingCompletedEventModel>
    {
        protected override bool IsTriggerTaskNeeded => false;

        protected override bool IsServiceNoticeNeeded => true;
    }
}
