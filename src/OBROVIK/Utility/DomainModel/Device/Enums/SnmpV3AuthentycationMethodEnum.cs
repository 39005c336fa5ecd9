/*
 * Serializable choice of SNMPv3 authentication source; both members carry EnumMember, and Local
 * (0) is the default.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    [DataContract]
    public enum SnmpV3AuthentycationMethodEnum
    {
        [EnumMember]
        Local=0,
        [EnumMember]
        CommunicationSettigs = 1
    }
}
