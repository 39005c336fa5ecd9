/*
 * Sends one self-signed certificate email of the given type to the recipients through the given
 * SMTP settings and reports the send outcome.
 */
using OBROVIK.Service.SystemConfigurationCore.Model;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification.Abstract
{
    public interface ISelfSignedEmailSender
    {
        EmailSendResult Send(SelfSignedEmailType type, string[] recipients, SmtpServerSettings smtpSetting, SelfSignedExpiryDetails certDetails);
    }
}
