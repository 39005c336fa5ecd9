namespace OBROVIK.Utility.Common.Security.Logger
{
    /// <summary>
    /// Contains the fragments to match for register and use non-formatting handler or converter in the secure logger.
    /// </summary>
    public static class SecureLoggerConverterList
    {
        /// <summary>
        /// For json format.
        /// </summary>
        /// <remarks>
        /// <example>Sample of message: "Logger.SecureUse("success: {isSuccess}, response: {response:json}", exception);"</example>
        /// </remarks>
        public const string json = "json";
    }
}
