/*
 * Service-side notification template: several tasks, each with its own trigger, plus source ids,
 * properties, email recipients and an inbox flag; NotificationTemplate converts to and from it.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service.Device.Enum;
using System;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.Device
{
    public class DeviceNotificationTemplate
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DeviceNotificationTask[] Tasks { get; set; }
        public string[] SourceIds { get; set; }
        public int[] DeviceProperties { get; set; }
        public string[] EmailRecipients { get; set; }
        public bool IsSentToInbox { get; set; }

        public DateTime? CreateTime { get; set; }

        public SourceType SourceType { get; set; }
    }
}
