using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.DomainModel.CertificateManagement.Validation;


namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Request to import one certificate into a task.
    /// </summary>
    [DataContract(Name = "importCertificateRequest")]
    public class ImportCertificateRequest : CertificateManagementTask
    {
        /// <summary>
        /// Both CertificateId and Certificate are required by validation.
        /// </summary>
        [DataMember(Name = "certificateId")]
        [Required]
        public string CertificateId { get; set; }

        [DataMember(Name = "certificate")]
        [Required]
        public CertificateIdentifier Certificate { get; set; }

        /// <summary>
        /// Password for a pkcs12 file. It is optional.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Auto configuration mode
        ///
        ///When mode is true, need office authentication.
        ///Otherwise, do not have authentication for office.
        /// </summary>
        [DataMember(Name = "isAuto")]
        public bool IsAuto { get; set; } = true;
    }
}
