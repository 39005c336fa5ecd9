/*
 * SCEP certificate install request. Required makes validation fail when the certificate id is
 * null, empty or whitespace, or when no install settings are given.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "installCertificateRequest")]
    public class InstallScepCertificateRequest
    {
        [Required]
        [DataMember(Name = "certificateId")]
        public string Thumbprint { get; set; }

        [Required]
        [DataMember(Name = "settings")]
        public InstallSettings Settings { get; set; }
    }
}
