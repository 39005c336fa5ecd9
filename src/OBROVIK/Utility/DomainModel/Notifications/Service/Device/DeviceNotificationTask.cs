/*
 * One unit of a device notification template: an id, an enabled switch and one trigger.
 */
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.Device
{
    public class DeviceNotificationTask
    {
        public int Id { get; set; }
        public bool IsEnabled { get; set; }
        public TriggerDefinition Trigger { get; set; }
    }
}
