/*
 * Wraps the serialized capability groups; each entry pairs a model name and its device ids with
 * the network group capabilities they share.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "getNetworkGroupCapabilitiesResponse")]
    public sealed class GetNetworkGroupCapabilitiesResponse
    {
        [DataMember(Name = "capabilities")]
        public IEnumerable<NetworkGroupCapabilitiesModelGroup> Capabilities { get; set; }
    }
}
