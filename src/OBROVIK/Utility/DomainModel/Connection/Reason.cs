/*
 * Connection failure reasons. With no contract name given, the type name Reason is used, and None
 * (0) is the default.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Connection
{
    [DataContract]
    public enum Reason
    {
        [EnumMember] None,

        [EnumMember] UnableToConnect,

        [EnumMember] TimeoutReached,

        [EnumMember] ServerAddressIsNotSpecified,

        [EnumMember] PortNumberIsInvalid,

        [EnumMember] AuthenticationFailed
    }
}
