/*
 * Names the user logins to export and the language for the export, read from a data contract
 * payload.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.ImportExport
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "exportUsersParams")]
    public class ExportUsersParams
    {
        [DataMember(Name = "logins")]
        public List<string> Logins { get; set; }

        [DataMember(Name = "language")]
        public string Language { get; set; }
    }
}
