/*
 * Flat serializable settings for a certificate signing request: subject name parts, challenge
 * password and key length. Every member is a string except the integer KeyLength.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Client
{
    [DataContract(Name = "csrConfiguration")]
    public class CsrConfiguration
    {
        [DataMember(Name = "countryName")]
        public string CountryName { get; set; }

        [DataMember(Name = "organizationalUnitName")]
        public string OrganizationalUnitName { get; set; }

        [DataMember(Name = "organizationName")]
        public string OrganizationName { get; set; }

        [DataMember(Name = "localityName")]
        public string LocalityName { get; set; }

        [DataMember(Name = "stateOrProvinceName")]
        public string StateOrProvinceName { get; set; }

        /// <summary>
        /// CertificateEnrollmentRequest.ConvertToCsrConfig does not fill this field or KeyLength.
        /// </summary>
        [DataMember(Name = "commonName")]
        public string CommonName { get; set; }

        [DataMember(Name = "challengePassword")]
        public string ChallengePassword { get; set; }

        [DataMember(Name = "keyLength")]
        public int KeyLength { get; set; }
    }
}
