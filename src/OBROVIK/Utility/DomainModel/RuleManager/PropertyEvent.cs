/*
 * Serializable wrapper around a sequence of property-change records; [Required] rejects a null
 * sequence during validation but accepts an empty one.
 */
using OBROVIK.Utility.DomainModel.Polling;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.RuleManager
{
    [DataContract(Name = "propertyEvent")]
    public class PropertyEvent
    {
        [DataMember(Name = "eventArgs")]
        [Required]
        public IEnumerable<PropertyChangedInfo> EventArgs { get; set; }
    }
}
