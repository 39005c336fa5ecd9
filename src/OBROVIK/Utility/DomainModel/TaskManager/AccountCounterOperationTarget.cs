/*
 * Carries one account as the target of a counter operation, with the account's counters given as
 * four separate string sequences for names, values, limits and status, all serialized through
 * data-contract attributes.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// The contract name and each DataMember Name fix the serialized field names, so C# properties
    /// can be renamed freely, but changing a Name string alters the wire format.
    /// </summary>
    [DataContract(Name = "accountCounterOperationTarget")]
    public class AccountCounterOperationTarget
    {
        [DataMember(Name = "target")]
        public string Target { get; set; }
        
        [DataMember(Name = "targetType")]
        public TargetType TargetType { get; set; }

        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        [DataMember(Name = "accountName")]
        public string AccountName { get; set; }

        /// <summary>
        /// Values and limits are strings, not numbers; any pairing of entries across the four
        /// sequences by position is left to the code that fills them.
        /// </summary>
        [DataMember(Name = "accountCounterNames")]
        public IEnumerable<string> AccountCounterNames { get; set; }
        
        [DataMember(Name = "accountCounterValues")]
        public IEnumerable<string> AccountCounterValues { get; set; }
        
        [DataMember(Name = "accountCounterLimits")]
        public IEnumerable<string> AccountCounterLimits { get; set; }
        
        [DataMember(Name = "accountCounterStatus")]
        public IEnumerable<string> AccountCounterStatus { get; set; }
    }
}
