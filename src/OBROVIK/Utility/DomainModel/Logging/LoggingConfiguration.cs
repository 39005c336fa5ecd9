/*
 * Holds logging rules serialized as special-rules; Assign makes this instance share the other
 * instance's rule list rather than a copy.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Logging
{
    [DataContract]
    public class LoggingConfiguration
    {
        [DataMember(Name = "special-rules")]
        public List<SpecialLoggingRule> SpecialRules { get; set; }

        public void Assign(LoggingConfiguration configuration)
        {
            SpecialRules = configuration.SpecialRules;
        }
    }
}
