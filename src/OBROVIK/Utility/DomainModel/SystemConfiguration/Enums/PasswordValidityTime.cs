using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// The default value 0 means no expiration. The members are not in days, so map each one
    /// explicitly.
    /// </summary>
    [DataContract(Name = "passwordValidityTime")]
    public enum PasswordValidityTime
    {
        /// <summary>
        /// No expiration
        /// </summary>
        [EnumMember] NoExpiration,

        /// <summary>
        /// One month
        /// </summary>
        [EnumMember] OneMonth,

        /// <summary>
        /// Three months
        /// </summary>
        [EnumMember] ThreeMonths,

        /// <summary>
        /// One year
        /// </summary>
        [EnumMember] OneYear,
    }
}
