namespace OBROVIK.Utility.Common.Security.Logger
{
    /// <summary>
    /// Provides methods to convert a value into a another value.
    /// </summary>
    /// <remarks>
    /// This class is needed for non formatting handling, e.g. marshalling/deserialize response value to string or to get count of the values.
    /// </remarks>
    public interface ISecureValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">Value.</param>
        object Convert(object value);
    }
}
