/*
 * Defines two shapes of notification data. The first is a list row that summarizes a template by
 * counts. The second is a task payload with a name, properties, recipients, an inbox flag and one
 * trigger. The row is built from a service list item and shares the notification data contract
 * name with NotificationTemplate.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service.Device;
using OBROVIK.Utility.DomainModel.Notifications.Service.Device.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    [DataContract(Name = "notification")]
    public class NotificationTemplateRow
    {

        public NotificationTemplateRow()
        {

        }

        /// <summary>
        /// TargetsCount becomes SourceCount and IsSentToInbox becomes IsInbox; IsPredefined is not
        /// carried over.
        /// </summary>
        public NotificationTemplateRow(DeviceNotificationTemplateListItem t)
        {
            Id = t.Id;
            Name = t.Name;
            SourceCount = t.TargetsCount;
            RecipientsCount = t.RecipientsCount;
            IsEnabled = t.IsEnabled;
            IsInbox = t.IsSentToInbox;
            SourceType = t.SourceType;
        }


        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "sourceCount")]
        public int SourceCount { get; set; }

        [DataMember(Name = "recipientsCount")]
        public int RecipientsCount { get; set; }

        [DataMember(Name = "sourceType")]
        public SourceType SourceType { get; set; }

        [DataMember(Name = "isEnabled")]
        public bool IsEnabled { get; set; }

        [DataMember(Name = "isInbox")]
        public bool IsInbox { get; set; }
    }

    /// <summary>
    /// Unlike NotificationTemplate, it has no id, source or enabled flag, and Recipients is a
    /// sequence rather than an array.
    /// </summary>
    [DataContract]
    public class NotificationTemplateTaskData
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "deviceProperties")]
        public int[] DeviceProperties { get; set; }

        [DataMember(Name = "recipients")]
        public IEnumerable<string> Recipients { get; set; }

        [DataMember(Name = "isInbox")]
        public bool IsInbox { get; set; }

        [DataMember(Name = "trigger")]
        public TriggerDefinition Trigger { get; set; }
    }
}
