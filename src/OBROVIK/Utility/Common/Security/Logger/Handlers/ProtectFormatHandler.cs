namespace OBROVIK.Utility.Common.Security.Logger.Handlers
{
    /// <inheritdoc/>
    /// <summary>
    /// Handler to obtained protected argument.
    /// Format: "should-hide, protect"
    /// Example: "Value: {installationDir{SensitiveKeys}:should-hide}"
    /// </summary>
    public class ProtectFormatHandler : ISecureFormatHandler
    {
        /// <summary>
        /// The object is passed to Protect as it is, not converted to a string first, unlike
        /// HashFormatHandler.
        /// </summary>
        public string Handle(object arg) => LogProtector.Protect(arg);
    }
}
