using OBROVIK.Utility.Common.Security.Logger.Rules;

namespace OBROVIK.Utility.Common.Security.Logger
{
    /// <summary>
    /// Contains the methods that allows obtain the concrete logging rules from the possible rules registered on the application.
    /// </summary>
    public interface ILoggingRuleFactory
    {
        /// <summary>
        /// Gets the snmp communication logging rule.
        /// </summary>
        SnmpLoggingRule SnmpCommunication { get; }

        /// <summary>
        /// Gets the wsd communication logging rule.
        /// </summary>
        WsdlLoggingRule WsdlCommunication { get; }

        /// <summary>
        /// Gets registration parameters logging rule.
        /// </summary>
        /// <remarks>
        /// Registration parameter rule is used to handle the verbose log for Device and DORDALIX.
        /// </remarks>
        RegistrationParametersLoggingRule RegistrationParameters { get; }
    }
}
