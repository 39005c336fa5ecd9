/*
 * Finds the descriptor responsible for a tracked property by searching a fixed set of five
 * descriptors for the one whose TrackedProperties contains that property. Each factory instance
 * builds its own descriptor set.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using System;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors
{
    public class TrackedPropertyDescriptorFactory : ITrackedPropertyDescriptorFactory
    {
        public TrackedPropertyDescriptor GetPropertyDescriptor(TrackedProperty trackedDeviceProperty)
        {
            try
            {
               return _descriptors.Single(b => b.TrackedProperties.Contains(trackedDeviceProperty));
            }
            catch (Exception)
            {
                // Single fails both when no descriptor claims the property and when more than one
                // does; both cases surface as this ArgumentException.
                throw new ArgumentException($"Unexpected tracked device property: {trackedDeviceProperty}");
            }
        }

        public bool IsDescriptorDefined(TrackedProperty trackedDeviceProperty)
        {
            // SingleOrDefault still throws if two descriptors claim the property, so this returns
            // false only when nothing matches.
            return _descriptors.SingleOrDefault(b => b.TrackedProperties.Contains(trackedDeviceProperty)) != null;
        }

        private TrackedPropertyDescriptor[] _descriptors = new TrackedPropertyDescriptor[]
        {
            new ActualDescriptors.NumericDescriptor(),
            new ActualDescriptors.StringDescriptor(),
            new ActualDescriptors.AlertDescriptor(),
            new ActualDescriptors.StatusDescriptor(),
            new ActualDescriptors.UnshrinkedAlertDescriptor()
        };
    }
}
