namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract
{
    /// <summary>
    /// Converts a tracked property value to and from the string form it is stored and sent in.
    /// </summary>
    public interface IPropertyValueConverter
    {
        object ConvertFromString(string value);

        string ConvertToString(object value);
    }
}
