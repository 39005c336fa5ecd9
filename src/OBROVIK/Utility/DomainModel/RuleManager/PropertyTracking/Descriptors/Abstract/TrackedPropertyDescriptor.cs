using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract
{
    /// <summary>
    /// Pairs the tracked properties of one kind with their comparer and value converter. A missing
    /// value (null, or an empty string) is kept as null and differs from any present value.
    /// </summary>
    public abstract class TrackedPropertyDescriptor
    {
        public abstract IEnumerable<TrackedProperty> TrackedProperties { get; }

        public int Compare(object x, object y)
        {
            if (x == null && y == null)
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            return GetComparer().Compare(x, y);
        }

        public string ConvertToString(object value)
        {
            return value == null ? null : GetValueConverter().ConvertToString(value);
        }

        public object ConvertFromString(string value)
        {
            return string.IsNullOrEmpty(value) ? null : GetValueConverter().ConvertFromString(value);
        }

        protected abstract IComparer GetComparer();

        protected abstract IPropertyValueConverter GetValueConverter();
    }
}
