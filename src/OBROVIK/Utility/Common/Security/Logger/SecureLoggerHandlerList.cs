namespace OBROVIK.Utility.Common.Security.Logger
{
    /// <summary>
    /// Contains the fragments to match for use predefinied formatting handlers in the secure logger.
    /// </summary>
    public static class SecureLoggerHandlerList
    {
        /// <summary>
        /// For hashing the logging value.
        /// </summary>
        public const string hash = "hash";

        /// <summary>
        /// For using conditional log.
        /// </summary>
        /// <remarks>
        /// Please see more at the description of the <see cref="Rules.SecureDebugTypeLoggingRule"/>
        /// </remarks>
        /// <example>Sample of message: "Logger.SecureDebug(debugType, "debugType: [{debugType:secure}]", debugType);"</example>
        public const string secure = "secure";

        /// <summary>
        /// For replacing the sensitive log fragment with a specified one.
        /// </summary>
        /// <example>Sample of message: "Logger.SecureUse($"ip: {"{ip:protect}"}"  + $"message: {"{message:hidden}"}", ip, message);"</example>
        public const string protect = "protect";

        /// <summary>
        /// For replacing the sensitive log fragment with a standard one 'HIDDEN'.
        /// </summary>
        /// <example>Sample of message: "Logger.SecureUse($"ip: {"{ip:protect}"}"  + $"message: {"{message:hidden}"}", ip, message);"</example>
        public const string hidden = "hidden";

        /// <summary>
        /// For handling a specific csv format.
        /// </summary>
        /// <example>Sample of message: "Logger.SecureUse("teste: {0:csv}", value);"</example>
        public const string csv = "csv";
    }
}
