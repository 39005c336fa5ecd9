/*
 * Exposes a DeviceStatus value under the single DeviceStatus tracked property and returns the
 * value itself unchanged as the extracted property.
 */
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class TrackedStatusesExtractor : TrackedPropertiesExtractor<DeviceStatus>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            {
               { TrackedProperty.DeviceStatus, self => self },
            };
        }
    }
}
