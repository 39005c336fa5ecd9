namespace OBROVIK.Utility.Common.Security.Logger.Handlers
{
    /// <inheritdoc/>
    /// <summary>
    /// Handler hashed every data.
    /// Format: "hashed"
    /// Example: "Value: {data:hashed}"
    /// </summary>
    public class HashFormatHandler : ISecureFormatHandler
    {
        /// <summary>
        /// A null argument never gets here through the format provider, which writes "null" first.
        /// </summary>
        public string Handle(object arg) => LogProtector.Hash(arg.ToString());
    }
}
