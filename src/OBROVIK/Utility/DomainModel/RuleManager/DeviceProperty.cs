/*
 * Serializable pairing of a trigger event type with the tracked properties it concerns; neither
 * member is marked required, so either may be left null by deserialization.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.RuleManager
{
    [DataContract(Name = "deviceProperty")]
    public class DeviceProperty
    {
        [DataMember(Name = "eventType")]
        public TriggerEventType EventType { get; set; }

        [DataMember(Name = "trackedProperties")]
        public IEnumerable<TrackedProperty> TrackedProperties { get; set; }
    }
}
