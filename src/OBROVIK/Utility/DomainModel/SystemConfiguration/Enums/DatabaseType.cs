using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// NONE is the default value 0, so an unset field is read as no database type.
    /// </summary>
    [DataContract(Name = "databaseType")]
    public enum DatabaseType
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumMember] NONE,
        /// <summary>
        /// Internal database
        /// </summary>
        [EnumMember] INTERNAL,
        /// <summary>
        /// External database
        /// </summary>
        [EnumMember] EXTERNAL
    }
}
