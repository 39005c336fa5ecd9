/*
 * Carries saved security configuration: the HTTPS mode, the SSL protocol and two certificate
 * pairs. Each pair is a PFX certificate as Base64 text with its password.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    [DataContract]
    public class SecurityConfigurationSaved
    {
        [DataMember(Name = "https")]
        public Enums.HttpsMode Https { get; set; }

        [DataMember(Name = "ssl")]
        public Enums.SslProtocol SslProtocol { get; set; }

        /// <summary>
        /// Decoding the Base64 text yields the PFX bytes; the Local pair is kept apart from this
        /// one.
        /// </summary>
        [DataMember(Name = "pfxCertificateBase64")]
        public string PfxCertificateBase64 { get; set; }

        [DataMember(Name = "certificatePassword")]
        public string CertificatePassword { get; set; }

        [DataMember(Name = "localPfxCertificateBase64")]
        public string LocalPfxCertificateBase64 { get; set; }

        [DataMember(Name = "localCertificatePassword")]
        public string LocalCertificatePassword { get; set; }
    }
}
