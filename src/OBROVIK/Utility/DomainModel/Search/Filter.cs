/*
 * Describes one search criterion: a property of type T, a Condition to apply, and the comparison
 * value kept as a string whatever type the property has.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Search
{
    [DataContract(Name = "filter")]
    public class Filter<T>
    {
        [DataMember(Name = "property")]
        public T Property { get; set; }
        
        
        [DataMember(Name = "condition")]
        public Condition Condition { get; set; }
        
        
        [DataMember(Name = "value")]
        public string Value { get; set; }
    }
}
