/*
 * Response listing the known cluster instances, along with the id of the instance that answered.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Clustering;

[DataContract]
public class InstanceListResponse
{
    [DataMember(Name = "currentInstance")]
    public string CurrentInstanceId { get; set; }

    [DataMember(Name = "instances")]
    public IEnumerable<InstanceInfo> Instances { get; set; }
}
