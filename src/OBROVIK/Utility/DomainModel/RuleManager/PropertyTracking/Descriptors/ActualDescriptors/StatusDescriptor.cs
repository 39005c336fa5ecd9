/*
 * Maps the single DeviceStatus property to its own comparator and converter; a null or empty value
 * is treated as absent by the base class before either one is consulted.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    /// <summary>
    /// Descriptor for the DeviceStatus property, compared and converted as DeviceStatus values.
    /// </summary>
    public class StatusDescriptor : Abstract.TrackedPropertyDescriptor
    {
        public override IEnumerable<TrackedProperty> TrackedProperties => new[] { TrackedProperty.DeviceStatus };

        /// <summary>
        /// Called anew on every comparison of two present values, so each comparison gets a fresh
        /// StatusComparator.
        /// </summary>
        protected override IComparer GetComparer()
        {
            return new StatusComparator();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new StatusConverter();
        }
    }
}
