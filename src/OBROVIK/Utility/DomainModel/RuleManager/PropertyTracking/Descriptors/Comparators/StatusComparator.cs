/*
 * Orders two device status values by their enum order after normalizing each one through
 * StatusConverter. The operand's ToString text is parsed back into a DeviceStatus, so either a
 * status value or a string holding its name or number works as input.
 */
using System.Collections;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    public class StatusComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            DeviceStatus first = GetAlert(x);
            DeviceStatus second = GetAlert(y);
            return first.CompareTo(second);
        }

        private DeviceStatus GetAlert(object numberToParse)
        {
            // ConvertToString calls ToString on the operand, so a null operand throws before any
            // parsing.
            IPropertyValueConverter propertyValueConverter = GetConverter();
            var str = propertyValueConverter.ConvertToString(numberToParse);
            return (DeviceStatus)propertyValueConverter.ConvertFromString(str);
        }

        internal virtual IPropertyValueConverter GetConverter()
        {
            return new StatusConverter();
        }
    }
}
