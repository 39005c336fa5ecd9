using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// Upload file model
    /// </summary>
    [DataContract(Name = "uploadFileModel")]
    public class UploadFileModel
    {
        /// <summary>
        /// Gets or sets the example from the file
        /// </summary>
        [DataMember(Name = "example")]
        public IEnumerable<string> Example { get; set; }

        /// <summary>
        /// Gets or sets the table name
        /// </summary>
        [DataMember(Name = "tableName")]
        public string TableName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Id exist
        /// </summary>
        [DataMember(Name = "idExist")]
        public bool IdExist { get; set; }
    }
}
