/*
 * Result of importing one certificate file: its name and type, the operation status and status
 * detail, and a nullable installation area.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "importOperationResult")]
    public class ImportOperationResult
    {
        /// <summary>
        /// A public field without DataMember, so data contract serialization leaves it out while
        /// code can still set and read it.
        /// </summary>
        public string targetInstallationNumber;

        [DataMember(Name = "fileName")] public string FileName { get; set; }

        [DataMember(Name = "type")] public CertificateType Type { get; set; }

        [DataMember(Name = "status")] public OperationStatus Status { get; set; }

        [DataMember(Name = "statusInfo")] public OperationStatusInfo StatusInfo { get; set; }

        [DataMember(Name = "areaResult")] public DeviceCertificateInstallationAreaType? AreaResult { get; set; }
    }
}
