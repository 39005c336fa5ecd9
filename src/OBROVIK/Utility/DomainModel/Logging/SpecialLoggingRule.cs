/*
 * One named logging rule with loosely typed arguments, serialized under the keys rule and
 * arguments.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Logging
{
    [DataContract]
    public class SpecialLoggingRule
    {
        [DataMember(Name = "rule")]
        public string Rule { get; set; }

        [DataMember(Name = "arguments")]
        public object[] Arguments { get; set; }
    }
}
