/*
 * Holds outgoing mail server settings. Each member serializes under the same camel-case name
 * through both DataContract and XmlSerializer, and Required marks the members validation must
 * find. GetDefaulSettings supplies a starting configuration in which no string is null.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    [DataContract(Name = "smtpServerSettings")]
    public class SmtpServerSettings
    {
        /// <summary>
        /// RequiredAttribute rejects empty strings by default, so the default settings, with
        /// Address and SenderAddress empty, fail validation until both are filled in.
        /// </summary>
        [DataMember(Name = "address")]
        [Required]
        [XmlElement("address")]
        public string Address { get; set; }

        /// <summary>
        /// Required only checks for null, so it never fails on value types such as this int; a port
        /// of zero still passes.
        /// </summary>
        [DataMember(Name = "port")]
        [Required]
        [XmlElement("port")]
        public int Port { get; set; }

        [DataMember(Name = "timeout")]
        [Required]
        [XmlElement("timeout")]
        public int Timeout { get; set; }

        [DataMember(Name = "authenticationProtocol")]
        [Required]
        [XmlElement("authenticationProtocol")]
        public SmtpAuthenticationProtocol AuthenticationProtocol { get; set; }

        [DataMember(Name = "popBeforeSmtpInterval")]
        [XmlElement("popBeforeSmtpInterval")]
        public int PopBeforeSmtpInterval { get; set; }

        [DataMember(Name = "authenticationUserName")]
        [XmlElement("authenticationUserName")]
        public string AuthenticationUserName { get; set; }

        [DataMember(Name = "authenticationPassword")]
        [XmlElement("authenticationPassword")]
        public string AuthenticationPassword { get; set; }

        [DataMember(Name = "smtpSecurity")]
        [Required]
        [XmlElement("smtpSecurity")]
        public SmtpSecurity SmtpSecurity { get; set; }

        [DataMember(Name = "senderName")]
        [XmlElement("senderName")]
        public string SenderName { get; set; }

        [DataMember(Name = "senderAddress")]
        [Required]
        [XmlElement("senderAddress")]
        public string SenderAddress { get; set; }

        [DataMember(Name = "signature")]
        [XmlElement("signature")]
        public string Signature { get; set; }

        [DataMember(Name = "validateCertificate")]
        [XmlElement("validateCertificate")]
        public bool ValidateCertificate { get; set; }



        /// <summary>
        /// Builds a new instance on each call, so a caller may change it without affecting others.
        /// It uses port 25 with authentication protocol and security both Off. Timeout is 180 and
        /// PopBeforeSmtpInterval is 1000, with no units given in this code.
        /// </summary>
        public static SmtpServerSettings GetDefaulSettings()
        {
            return new SmtpServerSettings
            {
                Address = string.Empty,
                Port = 25,
                Timeout = 180,
                AuthenticationProtocol = SmtpAuthenticationProtocol.Off,
                PopBeforeSmtpInterval = 1000,
                AuthenticationUserName = string.Empty,
                AuthenticationPassword = string.Empty,
                SmtpSecurity = SmtpSecurity.Off,
                SenderName = string.Empty,
                SenderAddress = string.Empty,
                Signature = string.Empty,
                ValidateCertificate = false
            };
        }
    }
}
