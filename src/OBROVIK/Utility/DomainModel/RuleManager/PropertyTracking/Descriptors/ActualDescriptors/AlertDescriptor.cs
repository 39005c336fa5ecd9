/*
 * Binds the Alert tracked property to alert-specific comparison and string conversion, handing its
 * base class an AlertComparator and an AlertConverter through the two overrides.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    public class AlertDescriptor : Abstract.TrackedPropertyDescriptor
    {
        /// <summary>
        /// A new one-element array is built on every read; the descriptor factory finds this
        /// descriptor by calling Contains on this list.
        /// </summary>
        public override IEnumerable<TrackedProperty> TrackedProperties => new[] { TrackedProperty.Alert };

        protected override IComparer GetComparer()
        {
            return new AlertComparator();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new AlertConverter();
        }
    }
}
