/*
 * List summary of a device notification template that holds counts of targets and recipients
 * instead of the lists; NotificationTemplateRow copies everything except IsPredefined.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service.Device.Enum;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.Device
{
    public class DeviceNotificationTemplateListItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int TargetsCount { get; set; }
        public int RecipientsCount { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsSentToInbox { get; set; }
        public bool IsPredefined { get; set; }
        public SourceType SourceType { get; set; }
    }
}
