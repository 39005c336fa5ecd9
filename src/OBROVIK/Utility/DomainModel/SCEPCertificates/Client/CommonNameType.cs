/*
 * Common name kinds: None is 0 and has no EnumMember; MAC, IpAddress and HostName are 1 to 3 and
 * marked.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Client
{
    [DataContract(Name = "csrKeyLength")]
    public enum CommonNameType
    {
        None = 0,

        [EnumMember]
        MAC = 1,

        [EnumMember]
        IpAddress = 2,

        [EnumMember]
        HostName = 3
    }
 }
