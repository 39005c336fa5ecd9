using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// The DataContract name is part of the serialized contract. Renaming the type or its members
    /// changes the data on the wire.
    /// </summary>
    [DataContract(Name = "databaseLocation")]
    public enum DatabaseLocation
    {
        /// <summary>
        /// Local machine
        /// </summary>
        [EnumMember] LOCAL,

        /// <summary>
        /// Remote machine
        /// </summary>
        [EnumMember] REMOTE
    }
}
