using System;
using System.Linq;


namespace OBROVIK.Utility.Common.Security.Logger.Rules
{
    /// <summary>
    /// Rule to log Snmp operations.
    /// </summary>
    public class SnmpLoggingRule
    {
        private readonly string[] _operations;

        public SnmpLoggingRule(string[] operations)
        {
            // The stored prefixes are compared against the start of each operation name.
            this._operations = operations;
        }

        /// <summary>
        /// Check specific operation to log.
        /// </summary>
        public bool CheckOperation(string operation) => 
            this._operations.Any(m => operation.StartsWith(m, StringComparison.OrdinalIgnoreCase));
    }
}
