namespace OBROVIK.Utility.Common.Security.ValueProtector
{
    /// <summary>
    /// Provide methods for securing and protect a sensitive values
    /// </summary>
    /// <remarks>
    /// The object are serializes into string representation then hashed as needed.
    /// </remarks>
    internal interface IValueProtector
    {
        /// <summary>
        /// Returns the value as it is to be written to the log in place of the original.
        /// </summary>
        string GetProtectedValue(string value);

        /// <summary>
        /// The listed sensitive values are the parts of the value to protect.
        /// </summary>
        string GetProtectedValue(string value, params string[] sensitiveValues);

        /// <summary>
        /// Separate from the plain form because a URL is handled as a URL.
        /// </summary>
        string GetProtectedUrl(string value);
    }
}
