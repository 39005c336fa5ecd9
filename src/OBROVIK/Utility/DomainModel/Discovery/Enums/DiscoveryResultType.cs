/*
 * Serializable discovery outcome with implicit values; Success is 0, so it is also the default.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery.Enums
{
    [DataContract(Name = "discoveryResultType")]
    public enum DiscoveryResultType
    {
        [EnumMember]
        Success,
        [EnumMember]
        Failed
    }
}
