using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    [DataContract(Name = "databaseName")]
    public enum DatabaseName
    {
        /// <summary>
        /// The attribute is declared before the doc comment, but it still applies to NONE.
        /// </summary>
        [EnumMember]
        /// <summary>
        /// None
        /// </summary>
        NONE,
        /// <summary>
        /// Firebird
        /// </summary>
        [EnumMember]FIREBIRD,
        /// <summary>
        /// Microsoft SQL Server
        /// </summary>
        [EnumMember]MSSQL
    }
}
