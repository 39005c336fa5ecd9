using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Validation;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// DeleteCertificateIdentityRequest
    /// </summary>
    [DataContract(Name = "deleteCertificateRequest")]
    public class DeleteCertificateIdentityRequest : CertificateManagementTask
    {
        /// <summary>
        /// Certificates
        /// </summary>
        [DataMember(Name = "certificates")]
        [Required]
        public HashSet<CertificateIdentifier> Certificates { get; set; } 
    }
}
