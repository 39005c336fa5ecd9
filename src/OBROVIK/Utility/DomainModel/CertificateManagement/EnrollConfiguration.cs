using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.SCEPCertificates;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Enroll Configuration
    /// </summary>
    [DataContract(Name = "enrollConfiguration")]
    public class EnrollConfiguration 
    {
        /// <summary>
        /// Enrollment request parameter.
        /// </summary>
        [DataMember(Name = "enrollmentRequest")]
        [Required]
        public CertificateEnrollmentRequest EnrollmentRequest { get; set; }

        /// <summary>
        /// The device setting for installation (for device) or the argument when enrolling (for office).
        /// </summary>
        [Required]
        [DataMember(Name = "installSettings")]
        public InstallSettings InstallSettings { get; set; }

        /// <summary>
        /// Package configuration model.
        /// </summary>
        [DataMember(Name = "importPackageConfiguration")]
        public ImportPackageInfo ImportPackageInfo { get; set; }

        /// <summary>
        /// Challenge pass information.
        /// </summary>
        [DataMember(Name = "challengePassInfo")]
        public ChallengePassInfo ChallengePassInfo { get; set; }
    }
}
