/*
 * Bundles the parameters for a certificate enrollment worker: a required enrollment request, plus
 * install settings and challenge password details that are not marked required. The request's wire
 * key is EnrollmentRequest with a capital E, unlike the other lower-camel keys, so senders must
 * use that exact casing.
 */
using OBROVIK.Utility.DomainModel.CertificateManagement;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    [DataContract(Name = "enrollCertificateWorkerParams")]
    public class EnrollCertificateWorkerParams
    {
        [Required]
        [DataMember(Name = "EnrollmentRequest")]
        public CertificateEnrollmentRequest EnrollmentRequest { get; set; }

        [DataMember(Name = "installSettings")]
        public InstallSettings InstallSettings { get; set; }

        [DataMember(Name = "challengePassInfo")]
        public ChallengePassWorkerInfo ChallengePassInfo { get; set; }

    }
}
