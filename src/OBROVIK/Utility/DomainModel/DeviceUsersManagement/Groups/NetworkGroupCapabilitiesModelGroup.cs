/*
 * Groups devices by model name so that one NetworkGroupCapabilities instance describes every
 * device id listed with it.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "networkGroupCapabilitiesModelGroup")]
    public sealed class NetworkGroupCapabilitiesModelGroup
    {
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "deviceIds")]
        public IList<string> DeviceIds { get; set; }

        [DataMember(Name = "capabilities")]
        public NetworkGroupCapabilities Capabilities { get; set; }
    }
}
