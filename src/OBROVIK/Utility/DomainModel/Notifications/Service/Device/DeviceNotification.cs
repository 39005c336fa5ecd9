/*
 * A notification about one device, fixed to the Device category by its constructor. It holds the
 * device details, an event type and a finer condition type.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.Device
{
    public class DeviceNotification : Notification
    {
        public DeviceNotification() : base(NotificationCategory.Device)
        {
        }

        public int? TemplateId { get; set; }
        public string DeviceId { get; set; }
        public string SerialNumber { get; set; }
        public string ModelName { get; set; }

        public string DeviceIpAddress { get; set; }

        public TriggerEventType EventType { get; set; }

        public DeviceNotificationConditionType SubEventType { get; set; }


    }
}
