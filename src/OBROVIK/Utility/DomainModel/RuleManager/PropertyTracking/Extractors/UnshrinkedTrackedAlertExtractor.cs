/*
 * Exposes a device alert collection under the UnshrinkedAlerts tracked property and passes the
 * collection through unchanged. It gives the same table as the Gateway branch of
 * CombinedAlertExtractor.
 */
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class UnshrinkedTrackedAlertExtractor : TrackedPropertiesExtractor<IEnumerable<DeviceAlert>>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            {
                { TrackedProperty.UnshrinkedAlerts, self => self },
            };
        }
    }
}
