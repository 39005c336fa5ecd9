/*
 * Holds SCEP server connection and certificate renewal settings in data-contract form, and
 * supplies a default instance through a static factory.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    [DataContract(Name = "scepSettings")]
    public class ScepSettings
    {
        [DataMember(Name = "serverAddress")]
        public string ServerAddress { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "serverType")]
        public ScepServerType ServerType { get; set; }

        [DataMember(Name = "timeout")]
        public int Timeout { get; set; }

        [DataMember(Name = "enableAutoRenew")]
        public bool EnableAutoRenew { get; set; }

        [DataMember(Name = "renewalPeriod")]
        public int RenewalPeriod { get; set; }

        [DataMember(Name = "certificateVerificationLevel")]
        public CertificateVerificationLevel CertificateVerificationLevel { get; set; }


        [DataMember(Name = "expirationVerificationCheckPeriod")]
        public int ExpirationVerificationCheckPeriod { get; set; }

        [DataMember(Name = "useProxy")]
        public bool UseProxy { get; set; }

        /// <summary>
        /// Returns a new object on each call with timeout 30, renewal period 30, expiration check
        /// period 1, auto-renew and proxy off, low verification level and the Microsoft NDES server
        /// type. ServerAddress and Password are left null, so the caller has to set them itself.
        /// </summary>
        public static ScepSettings GetDefaulSettings()
        {
            return new ScepSettings
            {
                CertificateVerificationLevel = CertificateVerificationLevel.Low,
                EnableAutoRenew = false,
                ExpirationVerificationCheckPeriod = 1,
                RenewalPeriod = 30,
                ServerType = ScepServerType.MicrosoftNDES,
                Timeout = 30,
                UseProxy = false,
            };
        }
    }
}
