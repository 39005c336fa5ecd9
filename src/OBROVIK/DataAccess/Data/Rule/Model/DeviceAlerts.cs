/*
 * Carries a device id, an integer alert value, a timestamp and the tracked property the alert
 * belongs to.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System;

namespace OBROVIK.DataAccess.Data.Rule.Model
{
    public class DeviceAlerts
    {
        public string DeviceId { get; set; }
        public int Alerts { get; set; }
        public DateTime DateTime { get; set; }
        public TrackedProperty Type { get; set; }
    }
}
