/*
 * Carries a server identifier and a Google tracking id as a data contract, serialized under the
 * camel-case keys serverId and googleTrackingId.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Analytics
{
    [DataContract(Name = "applicationTrackingInformation")]
    public class ApplicationTrackingInformation
    {
        [DataMember(Name = "serverId")]
        public string ServerId { get; set; }

        [DataMember(Name = "googleTrackingId")]
        public string GoogleTrackingId { get; set; }
    }
}
