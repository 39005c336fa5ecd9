/*
 * Outcome of uploading a certificate configuration: a certificate id, file name, password and an
 * UploadCertificateErrorType error value, all serialized under the names shown.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "uploadConfigurationResult")]
    public class UploadConfigurationResult
    {
        [DataMember(Name = "certificateId")] public string CertificateId { get; set; }

        [DataMember(Name = "fileName")] public string FileName { get; set; }

        [DataMember(Name = "password")] public string Password { get; set; }

        [DataMember(Name = "error")] public UploadCertificateErrorType Error { get; set; }
    }
}
