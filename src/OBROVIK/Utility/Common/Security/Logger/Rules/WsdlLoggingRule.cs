using System;
using System.Linq;


namespace OBROVIK.Utility.Common.Security.Logger.Rules
{
    /// <summary>
    /// Rule to log Wsdl methods.
    /// </summary>
    public class WsdlLoggingRule
    {
        private readonly string[] _methods;

        public WsdlLoggingRule(string[] methods)
        {
            this._methods = methods;
        }

        /// <summary>
        /// Check the specific method to log.
        /// </summary>
        /// <param name="method">Method name.</param>
        /// <returns>
        /// true if the method parameters should log,
        /// otherwise false.
        /// </returns>
        public bool CheckMethod(string method) => 
            this._methods.Any(m => string.Equals(m, method, StringComparison.OrdinalIgnoreCase));
    }
}
