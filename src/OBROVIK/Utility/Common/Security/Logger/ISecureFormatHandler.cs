namespace OBROVIK.Utility.Common.Security.Logger
{
    /// <summary>
    /// Provides methods to transform an entity into a value with a specific format.
    /// </summary>
    public interface ISecureFormatHandler
    {
        /// <summary>
        /// Handles the specified argument and convert into a log value with selected format.
        /// </summary>
        /// <param name="arg">The argument.</param>
        string Handle(object arg);
    }
}
