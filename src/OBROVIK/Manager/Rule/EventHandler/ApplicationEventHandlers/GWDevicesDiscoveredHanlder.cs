/*
 * Turns a device-discovery event into Device operation targets, with both the service notice and
 * the triggered task switched on. Ids from OtherDeviceIds come first, then those from
 * AutoDeviceRegistrationDeviceIds.
 */
using System.Collections.Generic;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    public class GWDevicesDiscoveredHanlder:ApplicationEventHandler<ApplicationEventModel, GWDevicesDiscoveredEventModel>
    {
        protected override bool IsTriggerTaskNeeded => true;
        protected override bool IsServiceNoticeNeeded => true;

        protected override List<OperationTarget> GetOperationTargets(GWDevicesDiscoveredEventModel model)
        {
            var targets = new List<OperationTarget>();
            // Blank ids are dropped in both loops. Ids are not de-duplicated across the two lists,
            // so an id found in both lists yields two identical targets.
            foreach (var id in model.OtherDeviceIds)
            {
                if(string.IsNullOrEmpty(id))continue;
                targets.Add(new OperationTarget {Target = id, TargetType = TargetType.Device});
            }
            //Zero Touch DeviceIds
            foreach (var id in model.AutoDeviceRegistrationDeviceIds)
            {
                if (string.IsNullOrEmpty(id)) continue;
                targets.Add(new OperationTarget { Target = id, TargetType = TargetType.Device });
            }
            return targets;
        }
    }
}
