/*
 * Supplies sample SMTP server settings for the API docs, covering address, port, timeouts,
 * credentials, security mode and sender details.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using Swashbuckle.AspNetCore.Filters;

namespace OBROVIK.Utility.Common.DocumentationExamples.SystemConfiguration
{
    public class SmtpServerSettingsExample : IProvideExamples
    {
        public object GetExamples()
        {
            // SmtpSecurity and AuthenticationProtocol are both Off, so EmailSender given these
            // values would connect without TLS and skip authentication.
            return new SmtpServerSettings
            {
                Address = "smtp.server.com",
                Port = 25,
                AuthenticationProtocol = SmtpAuthenticationProtocol.Off,
                PopBeforeSmtpInterval = 1000,
                Timeout = 10000,
                AuthenticationUserName = "userName",
                AuthenticationPassword = "password",
                SmtpSecurity = SmtpSecurity.Off,
                SenderName = "senderName",
                SenderAddress = "sender@address.com",
                Signature = "signature for an email message",
            };
        }
    }
}
