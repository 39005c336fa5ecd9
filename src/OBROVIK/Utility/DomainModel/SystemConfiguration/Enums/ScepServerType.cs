/*
 * SCEP server types starting with Off at 1 and counting on: MicrosoftNDES 2, EJBCA 3, OpenXPKI 4,
 * CiscoIOS 5.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// SCEP server type enum definiton
    /// </summary>
    [DataContract(Name = "passwordValidityTime")]
    public enum ScepServerType
    {
        [EnumMember]
        Off = 1,

        [EnumMember]
        MicrosoftNDES,

        [EnumMember]
        EJBCA,

        [EnumMember]
        OpenXPKI,

        [EnumMember]
        CiscoIOS
    }
}
