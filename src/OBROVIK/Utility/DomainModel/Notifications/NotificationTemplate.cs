/*
 * Converts a client-side notification to and from the service form, where one template holds
 * several tasks. ToServiceModel splits an alert trigger into one task per set flag, and turns
 * status flags into status-change tasks. The constructor that takes a DeviceNotificationTemplate
 * merges those tasks back into one trigger by summing their flag values. The two directions work
 * as a pair, so changing how one splits or labels triggers needs a matching change in the other.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service.Device;
using OBROVIK.Utility.DomainModel.Notifications.Service.Device.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    [DataContract(Name = "notification")]
    public class NotificationTemplate
    {

        public NotificationTemplate()
        {

        }

        /// <summary>
        /// Requires at least one task, because IsEnabled comes from the first task alone and
        /// CombineTriggers calls First.
        /// </summary>
        public NotificationTemplate(DeviceNotificationTemplate template)
        {
            Id = template.Id;
            Name = template.Name;
            Source = template.SourceIds;
            DeviceProperties = template.DeviceProperties;
            Recipients = template.EmailRecipients;
            IsEnabled = template.Tasks[0].IsEnabled;
            IsInbox = template.IsSentToInbox;
            // CombineTriggers changes the first task's trigger object in place and returns it, so
            // the source template is altered too.
            Trigger = CombineTriggers(template.Tasks.Select(t => t.Trigger));
            SourceType = template.SourceType;
        }


        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        [Required]
        [StringLength(64)]
        public string Name { get; set; }

        [DataMember(Name = "sourceType")]
        public SourceType SourceType { get; set; }

        [DataMember(Name = "source")]
        [NotEmptyCollection]
        public string[] Source { get; set; }

        [DataMember(Name = "deviceProperties")]
        public int[] DeviceProperties { get; set; }

        [DataMember(Name = "recipients")]
        [EmailsCollection]
        public string[] Recipients { get; set; }

        [DataMember(Name = "isEnabled")]
        public bool IsEnabled { get; set; }

        [DataMember(Name = "isInbox")]
        public bool IsInbox { get; set; }

        [DataMember(Name = "trigger")]
        [Required]
        public TriggerDefinition Trigger { get; set; }

        /// <summary>
        /// Every task gets the same IsEnabled value, and ToArray runs the lazy split exactly once.
        /// </summary>
        public DeviceNotificationTemplate ToServiceModel()
        {
            return new DeviceNotificationTemplate()
            {
                Id = this.Id,
                SourceIds = this.Source,
                DeviceProperties = this.DeviceProperties,
                EmailRecipients = this.Recipients,
                IsSentToInbox = this.IsInbox,
                Name = this.Name,
                Tasks = SplitTask(this.IsEnabled, this.Trigger).ToArray(),
                SourceType = this.SourceType
            };
        }

        private static IEnumerable<DeviceNotificationTask> SplitTask(bool isEnabled, TriggerDefinition trigger)
        {
            return SplitTrigger(trigger).Select(t => new DeviceNotificationTask()
            {
                IsEnabled = isEnabled,
                Trigger = t
            });
        }

        /// <summary>
        /// Rebuilds one trigger from per-flag tasks. For example, tasks valued "2" and "4" give the
        /// first trigger the value "6". A sum equals the combined flags only while each task holds
        /// a distinct flag, as SplitTrigger produces.
        /// </summary>
        private static TriggerDefinition CombineTriggers(IEnumerable<TriggerDefinition> triggers)
        {
            TriggerDefinition firstTrigger = triggers.First();
            if (triggers.Skip(1).Any())
            {
                int eventFlags = triggers.Sum(t => Convert.ToInt32(t.TriggerValue));
                firstTrigger.TriggerValue = eventFlags.ToString();
            }

            // A first task that is a status change is relabeled AlertDetected. It takes the
            // property name of the first non-status task when one exists, which undoes the
            // DeviceStatus substitution made by SplitTrigger.
            if (firstTrigger.TriggerEvent == TriggerEventType.StatusChanged)
            {
                TriggerDefinition alertTrigger = triggers.FirstOrDefault(t => t.TriggerEvent != TriggerEventType.StatusChanged);
                if (alertTrigger != null)
                {
                    firstTrigger.PropertyName = alertTrigger.PropertyName;
                }
                firstTrigger.TriggerEvent = TriggerEventType.AlertDetected;
            }

            return firstTrigger;
        }

        /// <summary>
        /// Turns one alert trigger into one trigger per defined flag set in its value, in the
        /// ascending order of Enum.GetValues. For example, value "5" gives triggers "1" and "4" if
        /// both are defined members. Bits that match no defined member are dropped.
        /// </summary>
        private static IEnumerable<TriggerDefinition> SplitTrigger(TriggerDefinition trigger)
        {
            if (trigger.TriggerEvent != TriggerEventType.AlertDetected)
            {
                // no need to split
                yield return trigger;
                // Stops the iterator; without it, the value of a non-alert trigger would be parsed
                // as alert flags.
                yield break;
            }

            TrackedDeviceAlert eventFlags = (TrackedDeviceAlert)Convert.ToInt32(trigger.TriggerValue);
            if (eventFlags == 0)
            {
                // nothing to split; keep one task
                yield return trigger;
                yield break;
            }
            IEnumerable<TrackedDeviceAlert> singleEvents = Enum.GetValues(eventFlags.GetType()).Cast<TrackedDeviceAlert>().Where(a => eventFlags.HasFlag(a));
            foreach (TrackedDeviceAlert singleEvent in singleEvents)
            {
                // skip None flag
                if ((long)singleEvent == 0)
                {
                    continue;
                }

                // These three flags become status-change tasks on DeviceStatus; every other flag
                // keeps the original event and property name.
                bool isStatus = singleEvent == TrackedDeviceAlert.Offline
                    || singleEvent == TrackedDeviceAlert.NotConnected
                    || singleEvent == TrackedDeviceAlert.NeedsAttention;
                yield return new TriggerDefinition()
                {
                    PropertyName = isStatus ? TrackedProperty.DeviceStatus : trigger.PropertyName,
                    TriggerEvent = isStatus ? TriggerEventType.StatusChanged : trigger.TriggerEvent,
                    TriggerParams = trigger.TriggerParams,
                    TriggerSetting = trigger.TriggerSetting,
                    TriggerValue = ((int)singleEvent).ToString()
                };
            }
        }
    }
}
