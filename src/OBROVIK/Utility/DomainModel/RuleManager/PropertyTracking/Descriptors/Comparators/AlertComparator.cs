/*
 * Orders two alert values by the integer value of their combined alert flags. Each operand is
 * first normalized through the converter: it is turned into text and then parsed back into a
 * TrackedDeviceAlert. An operand may therefore be an alert value or a list of device alerts, and
 * anything else counts as None.
 */
using System.Collections;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    public class AlertComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            var first = GetAlert(x);
            var second = GetAlert(y);
            return ((int)first).CompareTo((int)second);
        }

        private TrackedDeviceAlert GetAlert(object numberToParse)
        {
            IPropertyValueConverter propertyValueConverter = GetConverter();
            var str = propertyValueConverter.ConvertToString(numberToParse);
            return (TrackedDeviceAlert)propertyValueConverter.ConvertFromString(str);
        }

        /// <summary>
        /// Internal and virtual so a type in the same assembly can substitute the converter used
        /// for both operands.
        /// </summary>
        internal virtual IPropertyValueConverter GetConverter()
        {
            return new AlertConverter();
        }
    }
}
