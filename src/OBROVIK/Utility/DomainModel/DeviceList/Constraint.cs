/*
 * Serializes, under the contract name "constraint", a sequence of column-keyed filters together
 * with the MatchAllCriteria flag, using lower-camel member names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Search;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    [DataContract(Name = "constraint")]
    public class Constraint
    {
        [DataMember(Name = "filters")]
        public IEnumerable<Filter<ColumnsTypes>> Filters { get; set; }
        [DataMember(Name = "matchAllCriteria")]
        public bool MatchAllCriteria { get; set; }
    }
}
