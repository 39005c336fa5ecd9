using System;
using System.Collections.Generic;
using System.Linq;

using OBROVIK.Utility.DomainModel.Logging;

using Microsoft.Extensions.Options;

namespace OBROVIK.Utility.Common.Security.Logger.Rules
{
    /// <inheritdoc cref="ILoggingRuleFactory"/>
    /// <summary>
    /// Factory for creating and loading logging rule. 
    /// </summary>
    public class LoggingRuleFactory : ILoggingRuleFactory
    {
        /// <summary>
        /// Crate an instance of the <see cref="LoggingRuleFactory"/> class.
        /// It also configuring rules loading from options.
        /// </summary>
        /// <param name="configuration">Logging configurations.</param>
        /// <returns>New instance of the <see cref="LoggingRuleFactory"/></returns>
        public static LoggingRuleFactory Create(IOptions<LoggingConfiguration> configuration)
        {
            LoggingRuleFactory factory = new LoggingRuleFactory();
            // ToDictionary throws if two special rules use the same Rule name. Keys are compared
            // exactly, with case mattering.
            var specialRules = configuration.Value.SpecialRules.ToDictionary(x => x.Rule);

            // All three rules are required. A missing entry makes the indexer in CreateRule throw
            // KeyNotFoundException, so Create fails.
            factory.SnmpCommunication = CreateRule<SnmpLoggingRule>(specialRules);
            factory.WsdlCommunication = CreateRule<WsdlLoggingRule>(specialRules);
            factory.RegistrationParameters = CreateRule<RegistrationParametersLoggingRule>(specialRules);

            return factory;
        }

        /// <inheritdoc/>
        /// <summary>
        /// Gets the instance of the <see cref="SnmpLoggingRule"/>.
        /// </summary>
        public SnmpLoggingRule SnmpCommunication { get; private set; }

        /// <inheritdoc/>
        /// <summary>
        /// Gets the instance of the <see cref="WsdlLoggingRule"/>.
        /// </summary>
        public WsdlLoggingRule WsdlCommunication { get; private set; }
        
        /// <inheritdoc/>
        /// <summary>
        /// Gets the instance of the <see cref="RegistrationParametersLoggingRule"/>.
        /// </summary>
        public RegistrationParametersLoggingRule RegistrationParameters { get; private set; }

        private static T CreateRule<T>(IDictionary<string, SpecialLoggingRule> rules)
        {
            var type = typeof(T);
            // The key is the full type name including its namespace, so renaming or moving a rule
            // class breaks its configuration entry.
            var arguments = rules[type.FullName].Arguments;
            // The arguments array is spread over the constructor parameters, so a rule taking
            // string[] needs one argument that is itself a string array.
            return (T)Activator.CreateInstance(type, arguments);
        }
    }
}
