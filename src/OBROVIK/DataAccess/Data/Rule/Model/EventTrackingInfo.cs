/*
 * Mirrors one event-tracking record: its id, the tracked property and device it concerns, a value
 * held as JSON text and when it happened.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System;

namespace OBROVIK.DataAccess.Data.Rule.Model
{
    public class EventTrackingInfo
    {
        public int eventTackingId { get; set; }
        public TrackedProperty deviceProperty { get; set; }
        public string deviceId { get; set; }
        public string jsonValue { get; set; }
        public DateTime eventTime { get; set; }
    }
}
