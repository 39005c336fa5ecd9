/*
 * Builds the device-specific response from a DeviceNotification: the base constructor fills the
 * shared fields, then the event type, condition subtype and device identity are copied across
 * unchanged.
 */
using System;
using OBROVIK.Utility.DomainModel.Notifications.Service.Device;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// Flattens a device notification into the response, adding event type and device identity to
    /// the base fields.
    /// </summary>
    public class NotificationDeviceResponse : NotificationResponse
    {
        public NotificationDeviceResponse(DeviceNotification n) : base(n)
        {
            // A null n throws no later than this first property read.
            Type = n.EventType;
            SubType = n.SubEventType;
            DeviceSerialNumber = n.SerialNumber;
            DeviceModelName = n.ModelName;
            DeviceId = n.DeviceId;
            DeviceIpAddress = n.DeviceIpAddress;
        }

        public TaskManager.Enum.TriggerEventType Type { get; set; }
        /// <summary>
        /// Filled from the notification's SubEventType condition.
        /// </summary>
        public Notifications.Service.Device.DeviceNotificationConditionType SubType { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string DeviceModelName { get; set; }
        public string DeviceId { get; set; }
        public string DeviceIpAddress { get; set; }
    }
}
