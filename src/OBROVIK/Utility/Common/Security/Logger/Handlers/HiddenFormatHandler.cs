namespace OBROVIK.Utility.Common.Security.Logger.Handlers
{
    /// <inheritdoc/>
    /// <summary>
    /// Handle for hiding every data.
    /// Format: "sensitive, hide"
    /// Example: "Value: {somePrivateKey:sensitive}"
    /// </summary>
    public class HiddenFormatHandler : ISecureFormatHandler
    {
        private readonly string hiddenPlaceholder;

        /// <summary>
        /// Whatever text is given here is written in place of every hidden value.
        /// </summary>
        public HiddenFormatHandler(string hiddenPlaceholder)
        {
            this.hiddenPlaceholder = hiddenPlaceholder;
        }

        /// <summary>
        /// The argument is never read, so nothing from the value itself can appear in the log.
        /// </summary>
        public string Handle(object arg) => hiddenPlaceholder;
    }
}
