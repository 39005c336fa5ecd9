/*
 * Carries one tracked device property change to the property-changed handlers, with the old and
 * new values as strings and a numeric timestamp.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace OBROVIK.Manager.Rule.Model
{
    public  class PropertyChangedModel
    {
        public string DeviceId { get; set; }

        public TrackedProperty Property { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        public long Timestamp { get; set; }
    }
}
