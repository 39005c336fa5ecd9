/*
 * Serializable event payload that carries property-change records together with account
 * identifiers, account names and, as nested sequences of strings, counter names, values, limits
 * and statuses. The DataMember names fix the serialized keys, whatever the C# property names are.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Polling;

namespace OBROVIK.Utility.DomainModel.RuleManager
{
    [DataContract(Name = "accountCounterPropertyEvent")]
    public class AccountCounterPropertyEvent
    {
        /// <summary>
        /// [Required] rejects only null here, so an empty sequence still passes DataAnnotations
        /// validation; the same holds for every required member below.
        /// </summary>
        [DataMember(Name = "eventArgs")]
        [Required]
        public IEnumerable<PropertyChangedInfo> EventArgs { get; set; }

        [DataMember(Name = "accountId")]
        [Required]
        public IEnumerable<string> AccountId { get; set; }

        [DataMember(Name = "accountName")]
        [Required]
        public IEnumerable<string> AccountName { get; set; }

        [DataMember(Name = "accountCounterNames")]
        [Required]
        public IEnumerable<IEnumerable<string>> AccountCounterNames { get; set; }

        [DataMember(Name = "accountCounterValues")]
        [Required]
        public IEnumerable<IEnumerable<string>> AccountCounterValues { get; set; }

        [DataMember(Name = "accountCounterLimits")]
        [Required]
        public IEnumerable<IEnumerable<string>> AccountCounterLimits { get; set; }

        [DataMember(Name = "accountCounterStatus")]
        [Required]
        public IEnumerable<IEnumerable<string>> AccountCounterStatus { get; set; }
    }
}
