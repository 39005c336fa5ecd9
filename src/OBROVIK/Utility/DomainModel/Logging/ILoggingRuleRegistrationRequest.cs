namespace OBROVIK.Utility.DomainModel.Logging
{
    /// <summary>
    /// Return type for GetLoggingRuleRegistrationRequest
    /// </summary>
    public interface ILoggingRuleRegistrationRequest
    {
        /// <summary>
        /// Registration Mode
        /// </summary>
        string RegistrationMode { get; }
    }
}
