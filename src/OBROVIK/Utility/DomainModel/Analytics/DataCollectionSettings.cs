/*
 * A single-flag data contract: a new instance has SendAnonymousUsageData false until it is set or
 * deserialized.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Analytics
{
    [DataContract(Name = "dataCollectionSettings")]
    public class DataCollectionSettings
    {
        [DataMember(Name = "sendAnonymousUsageData")]
        public bool SendAnonymousUsageData { get; set; }
    }
}
