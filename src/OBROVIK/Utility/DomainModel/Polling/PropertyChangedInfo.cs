/*
 * Records one change to a tracked property: the property, its old and new values as strings, and a
 * timestamp, serialized under camel-case names.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;


namespace OBROVIK.Utility.DomainModel.Polling
{
    [DataContract(Name = "propertyChangedInfo")]
    public class PropertyChangedInfo
    {
        /// <summary>
        /// Required marks Property and Timestamp for validation; OldValue and NewValue may be null.
        /// </summary>
        [DataMember(Name = "property")]
        [Required]
        public TrackedProperty Property { get; set; }

        [DataMember(Name = "oldValue")]
        public string OldValue { get; set; }

        [DataMember(Name = "newValue")]
        public string NewValue { get; set; }

        [DataMember(Name = "timestamp")]
        [Required]
        public long Timestamp { get; set; }
    }
}
