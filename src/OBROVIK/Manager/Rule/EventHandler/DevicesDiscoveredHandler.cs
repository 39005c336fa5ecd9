/*
 * Turns a devices-discovered event into one device operation target per usable device id, and
 * returns true for both the service-notice and trigger-task switches that the generic base handler
 * exposes.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;

namespace OBROVIK.Manager.Rule.EventHandler
{
    public class DevicesDiscoveredHandler : ApplicationEventHandler<ApplicationEventModel, DevicesDiscoveredEventModel>
    {
        protected override bool IsServiceNoticeNeeded
        {
            get { return true; }
        }

        protected override bool IsTriggerTaskNeeded
        {
            get { return true; }
        }

        /// <summary>
        /// Ids that are null or empty are skipped and duplicates are kept, so an event with no
        /// usable id yields an empty list.
        /// </summary>
        protected override List<OperationTarget> GetOperationTargets(DevicesDiscoveredEventModel model)
        {
            var targets = new List<OperationTarget>();
            foreach (var id in model.DeviceIds)
            {
                if (!string.IsNullOrEmpty(id))
                {
                    targets.Add(new OperationTarget() { Target = id, TargetType = TargetType.Device });
                }
            }

            return targets;
        }
    }
}
