/*
 * Sends audit log emails whose subject, body and HTML flag come from the template builder that the
 * factory returns for an AuditEmailType. The builder's strings are resolved through the injected
 * resource manager. One overload attaches a stream as a CSV report and passes null for the SMTP
 * settings. The other sends a body-only message with SMTP settings supplied by the caller. Both
 * put every recipient in BCC and log the resolved subject and body at debug level before sending.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Utility.AuditLogCore
{
    public class AuditEmailSender : IAuditEmailSender
    {
        private readonly IEmailSender _sender;
        private readonly ILogger<IAuditEmailSender> _logger;
        private readonly IResourceManager _resourceManager;

        /// <summary>
        /// All three dependencies are required; a null one throws ArgumentNullException naming that
        /// parameter.
        /// </summary>
        public AuditEmailSender(
            IEmailSender sender,
            ILogger<IAuditEmailSender> logger,
            IResourceManager resourceManager)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            if (resourceManager == null)
            {
                throw new ArgumentNullException(nameof(resourceManager));
            }

            this._sender = sender;
            this._logger = logger;
            this._resourceManager = resourceManager;
        }

        /// <summary>
        /// Builds the email for the given type and attaches the stream's content as a CSV file;
        /// recipients go in as BCC addresses, so none of them sees the others.
        /// </summary>
        public void Send(Stream file, AuditEmailType type, string[] recipients)
        {
            this._logger.LogDebug($"{nameof(AuditEmailSender)}.{nameof(this.Send)}(): Sending audit log email {type}");
            var auditLogEmail = AuditLogEmailTemplateBuilderFactory.Create(type).SetResourceManager(this._resourceManager).Build();
            this._logger.LogDebug($"{nameof(AuditEmailSender)}.{nameof(this.Send)}(): template found for {type}, Subject = {auditLogEmail.Subject}, Body = {auditLogEmail.Body}");

            // after MailMessage is disposed, the attachment
            // cannot be read. Therefore, copy the combined
            // file to a new stream.
            var newAttachment = new MemoryStream();
            // CopyTo reads from the stream's current position to its end, so a caller that has
            // just written the file must rewind it first or the attachment is empty.
            file.CopyTo(newAttachment);
            newAttachment.Position = 0;

            // The file name carries the previous day's local date in yyyyMMdd form, so a report
            // sent on any day is named after the day before.
            string filename = $"Audit log daily report_{DateTime.Today.AddDays(-1).ToString("yyyyMMdd")}.csv";
            this._sender.Send(new EmailModel()
            {
                IsBodyHtml = auditLogEmail.IsBodyHtml,
                BccAddresses = recipients,
                Subject = auditLogEmail.Subject,
                Body = auditLogEmail.Body,
                Attachments = new EmailAttachment[] { new EmailAttachment(newAttachment.ToArray(), filename, "text/csv") },
            }, null);
        }

        /// <summary>
        /// Sends the template email without an attachment, passing the caller's SMTP settings
        /// through to the underlying sender.
        /// </summary>
        public void Send(AuditEmailType type, string[] recipients, SmtpServerSettings smtpSetting)
        {
            this._logger.LogDebug($"{nameof(AuditEmailSender)}.{nameof(this.Send)}(): Sending audit log email {type}");
            var auditLogEmail = AuditLogEmailTemplateBuilderFactory.Create(type).SetResourceManager(this._resourceManager).Build();
            this._logger.LogDebug($"{nameof(AuditEmailSender)}.{nameof(this.Send)}(): template found for {type}, Subject = {auditLogEmail.Subject}, Body = {auditLogEmail.Body}");

            this._sender.Send(new EmailModel()
            {
                IsBodyHtml = auditLogEmail.IsBodyHtml,
                BccAddresses = recipients,
                Subject = auditLogEmail.Subject,
                Body = auditLogEmail.Body,
            }, smtpSetting);
        }
    }
}
