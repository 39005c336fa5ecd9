/*
 * Maps a device alert collection to exactly one tracked property key, which is chosen by the
 * feature set given at construction. Gateway sets use UnshrinkedAlerts and every other set uses
 * Alert.
 */
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class CombinedAlertExtractor : TrackedPropertiesExtractor<IEnumerable<DeviceAlert>>
    {
        private FeatureSet _set;
        public CombinedAlertExtractor(FeatureSet set)
        {
            _set = set;
        }

        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // _set is only assigned in the constructor, so each call on one instance returns the
            // same key. Both readers pass the whole alert collection through unchanged.
            if (_set == FeatureSet.Gateway)
            {
                return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            {
                { TrackedProperty.UnshrinkedAlerts, self => self },
            };
            }
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            {
                { TrackedProperty.Alert, self => self },
            };
        }
    }
}
