/*
 * Request naming the cluster instances to halt.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Clustering;

[DataContract]
public class HaltInstanceRequest
{
    [DataMember(Name = "instanceIds")]
    public IEnumerable<string> InstanceIds { get; set; }
}
