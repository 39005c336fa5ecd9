using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery.Enums
{
    /// <summary>
    /// Defines discovery modes
    /// </summary>
    [DataContract(Name = "discoveryModes")]
    public enum DiscoveryModes
    {
        /// <summary>
        /// Indicates discovery in the local network
        /// </summary>
        [EnumMember]
        ByLocalNetwork = 0,

        /// <summary>
        /// Indicates discovery by IP address or host
        /// </summary>
        [EnumMember]
        ByIpAddressOrHost = 1,

        /// <summary>
        /// Indicates discovery by range
        /// </summary>
        [EnumMember]
        ByRange = 2,

        /// <summary>
        /// Indicates discovery by importing a list
        /// </summary>
        [EnumMember]
        ByImportingList = 3
    }
}
