/*
 * Sets how device-deletion events are handled. Service notices and triggered tasks are both
 * switched on, and each non-empty id in the event's DeviceIds list becomes a Device operation
 * target.
 */
using System.Collections.Generic;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    public class DevicesDeletedHandler : ApplicationEventHandler<ApplicationEventModel, DevicesDeletedEventModel>
    {
        protected override bool IsServiceNoticeNeeded => true;
        protected override bool IsTriggerTaskNeeded => true;

        protected override List<OperationTarget> GetOperationTargets(DevicesDeletedEventModel model)
        {
            var targets = new List<OperationTarget>();
            foreach (var id in model.DeviceIds)
            {
                // Null or empty ids are skipped, but duplicates are kept, so ids ["a", "", "a"]
                // give two targets for "a".
                if (string.IsNullOrEmpty(id)) continue;
                targets.Add(new OperationTarget { Target = id, TargetType = TargetType.Device });
            }
            return targets;
        }
    }
}
