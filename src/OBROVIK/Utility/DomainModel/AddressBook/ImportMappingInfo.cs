using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// Mapper assigns each key of T to an int, such as a field to its column position in the
    /// imported table.
    /// </summary>
    [DataContract(Name = "mappingInfo")]
    public class ImportMappingInfo<T>
    {
        [DataMember(Name = "tableName")]
        public string TableName { get; set; }

        [DataMember(Name = "mapper")]
        public Dictionary<T, int> Mapper { get; set; }
    }
}
