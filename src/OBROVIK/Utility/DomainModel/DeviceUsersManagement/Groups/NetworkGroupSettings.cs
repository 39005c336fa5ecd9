/*
 * A single flag for whether group authorization is on; because it is a plain bool, it reads false
 * when absent from a payload.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups
{
    [DataContract(Name = "networkGroupSettings")]
    public sealed class NetworkGroupSettings
    {
        [DataMember(Name = "isGroupAuthorizationEnabled")]
        public bool IsGroupAuthorizationEnabled { get; set; }
    }
}
