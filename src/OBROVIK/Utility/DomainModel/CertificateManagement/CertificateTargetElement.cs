using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.DomainModel.CertificateManagement.Validation;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Certificate target element.
    /// </summary>
    [DataContract(Name = "certificateTargetElement")]
    [CertificateTargetValidation]
    public class CertificateTargetElement
    {
        /// <summary>
        /// CertificateId.
        /// </summary>
        [DataMember(Name = "certificateId")]
        [Required]
        public string CertificateId { get; set; }

        /// <summary>
        /// Certificate Type.
        /// </summary>
        [DataMember(Name = "certificatetype")]
        [Required]
        public CertificateType CertificateType { get; set; }

        /// <summary>
        /// Password for pkcs12 encryption.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// File name.
        /// </summary>
        [IgnoreDataMember]
        public string FileName { get; set; }
    }
}
