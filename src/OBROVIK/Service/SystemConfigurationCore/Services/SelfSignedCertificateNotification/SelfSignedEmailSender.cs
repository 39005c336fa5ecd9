/*
 * Turns a notification type and certificate dates into a sent email. The factory picks the
 * template builder, the builder is given the resource manager and built, and the result is mapped
 * onto an EmailModel for the injected IEmailSender. The constructor rejects null dependencies, so
 * Send can use them unchecked.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Service.SystemConfigurationCore.Model;
using OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Resources;
using System;

namespace OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification
{
    /// <summary>
    /// This is the handler for sending self signed certificate notification emails
    /// </summary>
    public class SelfSignedEmailSender : ISelfSignedEmailSender
    {
        private readonly IEmailSender _emailSender;
        private readonly ILogger<ISelfSignedEmailSender> _logger;
        private readonly IResourceManager _resourceManager;

        public SelfSignedEmailSender(IEmailSender sender, ILogger<ISelfSignedEmailSender> logger, IResourceManager resourceManager)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
            if (resourceManager == null)
            {
                throw new ArgumentNullException("resourceManager");
            }
            _emailSender = sender;
            _logger = logger;
            _resourceManager = resourceManager;
        }

        public EmailSendResult Send(SelfSignedEmailType type, string[] recipients, SmtpServerSettings smtpSetting,SelfSignedExpiryDetails certDetails)
        {
            _logger.LogDebug($"SelfSignedEmailSender.Send(): Sending self signed notification for {type}");
            // SetResourceManager must come before Build, since both the subject and the token
            // replacement read from it. Empty or unknown types throw here, so Send raises an
            // exception instead of returning a result.
            var email = SelfSignedTemplateEmailFactory.Create(type, certDetails)
                .SetResourceManager(_resourceManager)
                .Build();
            _logger.LogDebug($"SelfSignedEmailSender.Send(): template found for {type}, Subject = {email.Subject}, Body = {email.Body}");
            // All recipients go in BCC and no To address is set, so recipients do not see each
            // other.
            EmailModel emailModel = new EmailModel()
            {
                IsBodyHtml = email.IsBodyHtml,
                BccAddresses = recipients,
                Subject = email.Subject,
                Body = email.Body
            };
            // The sender's result is returned as is, with the SMTP settings passed straight
            // through.
            return _emailSender.Send(emailModel, smtpSetting);
        }
    }
}
