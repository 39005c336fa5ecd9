/*
 * Contract for sending an email and testing an SMTP connection, each reporting its outcome as a
 * result object.
 */
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Utility.Common.Email.Abstract
{
    /// <summary>
    /// Sends emails through the configured SMTP server.
    /// </summary>
    public interface IEmailSender
    {
        EmailSendResult Send(EmailModel email, SmtpServerSettings? smtpSettings = null);

        /// <summary>
        /// Unlike Send, callers must pass the settings argument here, though it may be null.
        /// </summary>
        ConnectionTestResult TestConnection(SmtpServerSettings? smtpServerSettings);
    }
}
