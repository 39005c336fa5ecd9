/*
 * Serializes as "constraint": a set of filters over T plus a flag; Filters may be null, and the
 * flag is false when it is absent from the payload.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Search;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Reports
{
    [DataContract(Name = "constraint")]
    public sealed class FilterConstraint<T>
    {
        [DataMember(Name = "filters")]
        public IEnumerable<Filter<T>> Filters { get; set; }
        
        [DataMember(Name = "matchAllCriteria")]
        public bool MatchAllCriteria { get; set; }
    }
}
