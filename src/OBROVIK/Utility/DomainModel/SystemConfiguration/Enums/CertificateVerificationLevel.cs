using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// SCEP certificate verification level enum definiton
    /// </summary>
    [DataContract(Name = "passwordValidityTime")]
    public enum CertificateVerificationLevel
    {
        /// <summary>
        /// Values start at 1, so 0 is no valid level; Low is 2 and Medium 3.
        /// </summary>
        [EnumMember]
        None = 1,

        [EnumMember]
        Low,

        [EnumMember]
        Medium
    }
}
