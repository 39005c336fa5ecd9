/*
 * Pairs a CSV import request, whose columns are typed by DeviceUserCsvColumnType, with the
 * language used for importing device users.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.ImportExport
{
    using ImportFiles.CSV;
    using System.Runtime.Serialization;
    using Enums;

    [DataContract(Name = "importUsersParams")]
    public class ImportUsersParams
    {
        [DataMember(Name = "request")]
        public ImportRequest<DeviceUserCsvColumnType> Request { get; set; }

        [DataMember(Name = "language")]
        public string Language { get; set; }
    }
}
