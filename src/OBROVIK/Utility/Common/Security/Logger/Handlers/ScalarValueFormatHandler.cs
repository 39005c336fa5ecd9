namespace OBROVIK.Utility.Common.Security.Logger.Handlers
{
    /// <inheritdoc />
    /// <summary>
    /// Return argument as string with calling method ToString.
    /// Format: "scalar"
    /// Example: "Value: {status:scalar}",
    ///              use for supporting format "sensitive-scalar" or "hide-scalar".
    /// $ Value: {somePrivateKey:sensitive-scalar}
    /// > Value: "PrivateKey: 'hidden'"
    /// </summary>
    public class ScalarValueFormatHandler : ISecureFormatHandler
    {
        /// <summary>
        /// As a handler this ends the expression chain, so nothing after "scalar" runs, and it
        /// skips the IFormattable path with the original format string.
        /// </summary>
        public string Handle(object arg) => arg.ToString();
    }
}
