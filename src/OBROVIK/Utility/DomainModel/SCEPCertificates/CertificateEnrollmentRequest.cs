/*
 * Carries the subject fields a client submits to enroll a certificate, with data-annotation limits
 * for validation and camel-case data-contract names for serialization. ConvertToCsrConfig turns
 * these fields, plus a challenge password supplied by the caller, into a CsrConfiguration.
 */
using OBROVIK.Utility.DomainModel.SCEPCertificates.Client;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    [DataContract(Name = "certificateEnrollmentRequest")]
    public class CertificateEnrollmentRequest
    {
        /// <summary>
        /// CountryName is the only required field. The other name fields are optional but
        /// length-limited: 128 characters for country, locality and state or province, and 64 for
        /// organization and organizational unit.
        /// </summary>
        [Required(ErrorMessage = "Country name is not specified")]
        [MaxLength(128, ErrorMessage = "Country name is too long (max length = 128 characters)")]
        [DataMember(Name = "countryName")]
        public string CountryName { get; set; }

        [MaxLength(64, ErrorMessage = "Organization unit name is too long (max length = 64 characters)")]
        [DataMember(Name = "organizationalUnitName")]
        public string OrganizationalUnitName { get; set; }

        [MaxLength(64, ErrorMessage = "Organization name is too long (max length = 64 characters)")]
        [DataMember(Name = "organizationName")]
        public string OrganizationName { get; set; }

        [MaxLength(128, ErrorMessage = "Locality name is too long (max length = 128 characters)")]
        [DataMember(Name = "localityName")]
        public string LocalityName { get; set; }

        [MaxLength(128, ErrorMessage = "State/Province is too long (max length = 128 characters)")]
        [DataMember(Name = "stateOrProvinceName")]
        public string StateOrProvinceName { get; set; }

        /// <summary>
        /// CommonName and KeyLength are enum-typed here, while CsrConfiguration holds them as a
        /// string and an int.
        /// </summary>
        [DataMember(Name = "commonName")]
        public CommonNameType CommonName { get; set; }

        [DataMember(Name = "keyLength")]
        public CsrKeyLength KeyLength { get; set; }

        /// <summary>
        /// Copies the five name fields and challengePass. CommonName and KeyLength are not copied,
        /// so the result keeps the defaults of CsrConfiguration (null and 0) unless the caller sets
        /// them afterwards.
        /// </summary>
        public CsrConfiguration ConvertToCsrConfig(string challengePass)
        {
            return new CsrConfiguration()
            {
                ChallengePassword = challengePass,
                CountryName = CountryName,
                LocalityName = LocalityName,
                OrganizationalUnitName = OrganizationalUnitName,
                OrganizationName = OrganizationName,
                StateOrProvinceName = StateOrProvinceName
            };
        }
    }
}
