/*
 * Covers only the UnshrinkedAlerts property and pairs it with its own comparator and converter;
 * null and empty-string values never reach either one, because the base class handles them first.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    /// <summary>
    /// Descriptor for the UnshrinkedAlerts property, which keeps every decoded alert.
    /// </summary>
    public class UnshrinkedAlertDescriptor : Abstract.TrackedPropertyDescriptor
    {
        /// <summary>
        /// A property listed here gets these alert-specific rules instead of the numeric or string
        /// rules of the other descriptors.
        /// </summary>
        public override IEnumerable<TrackedProperty> TrackedProperties => new[] { TrackedProperty.UnshrinkedAlerts };

        protected override IComparer GetComparer()
        {
            return new UnshrinkedAlertComparator();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new UnshrinkedAlertConverter();
        }
    }
}
