using System;
using System.Linq;

using OBROVIK.Utility.DomainModel.Logging;


namespace OBROVIK.Utility.Common.Security.Logger.Rules
{
    /// <summary>
    /// Rules for logging registration parameters.
    /// </summary>
    public class RegistrationParametersLoggingRule
    {
        private readonly string[] _registrationModes;

        public RegistrationParametersLoggingRule(string[] registrationModes)
        {
            // The array is not copied, so later changes to it change the rule.
            this._registrationModes = registrationModes;
        }

        /// <summary>
        /// Gets the permission to log request parameters.
        /// </summary>
        /// <returns>true if registration mode in rule arguments,
        /// otherwise false.</returns>
        public bool CheckRequest(ILoggingRuleRegistrationRequest request) => 
            this._registrationModes.Any(m => m.Equals(request.RegistrationMode, StringComparison.OrdinalIgnoreCase));
    }
}
