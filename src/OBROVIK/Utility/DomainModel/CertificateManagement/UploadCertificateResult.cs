/*
 * Outcome of uploading one certificate file, serialized under the names shown.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "uploadCertificateResult")]
    public class UploadCertificateResult
    {
        [DataMember(Name = "certificateId")] public string CertificateId { get; set; }

        [DataMember(Name = "fileName")] public string FileName { get; set; }

        [DataMember(Name = "certificateType")] public CertificateType CertificateType { get; set; }

        /// <summary>
        /// Unlike the other members, its serialized name keeps the capital I.
        /// </summary>
        [DataMember(Name = "IsValidCertificate")]
        public bool IsValidCertificate { get; set; }

        /// <summary>
        /// Gives text such as "IsValidCertificate True, CertificateId - abc"; FileName and
        /// CertificateType are not included.
        /// </summary>
        public override string ToString() => $"IsValidCertificate {IsValidCertificate}, CertificateId - {CertificateId}";
    }
}
