/*
 * Pass-through converter for plain values: text comes back unchanged as an object, and any
 * IConvertible value becomes its string form, while a value that is not IConvertible throws
 * InvalidCastException.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters
{
    public class GenericConverter: IPropertyValueConverter
    {
        public object ConvertFromString(string value)
        {
            return System.Convert.ChangeType(value, typeof(object));
        }

        public string ConvertToString(object value)
        {
            return (string)System.Convert.ChangeType(value, typeof(string));
        }
    }
}
