/*
 * Fills the new-certificate email. The base class loads the HTML template and swaps its localized
 * tokens, then Build adds a fixed name prefix to the subject and writes the certificate's expiry
 * date and time into body placeholders {0} and {1}. Unlike the expiry notice, the subject gets no
 * dates and NewCertInstallationDate is not used.
 */
using OBROVIK.Service.SystemConfigurationCore.Model;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Resources;
using System.Collections.Generic;
using System.Globalization;

namespace OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification
{
    /// <summary>
    /// Load email template for new self signed certificate notification
    /// </summary>
    public class NewCertificateTemplateBuilder : SelfSignedEmailTemplateBuilder
    {
        protected SelfSignedExpiryDetails _expiryDetails;

        public NewCertificateTemplateBuilder(SelfSignedExpiryDetails expiryDetails)
        {
            _expiryDetails = expiryDetails;
        }

        protected override string FileName => "NewSelfSignedCertificateNotification_EmailTemplate.html";

        protected override bool IsBodyHtml => true;

        protected override StringKey Subject => StringKey.str_NewCertificate_Subject;

        protected override IDictionary<string, StringKey> StringMapper => new Dictionary<string, StringKey>()
        {
            {"{str_NewCertificate_Subject}", StringKey.str_NewCertificate_Subject },
            {"{str_Auditlog_DearAdmin}", StringKey.str_Auditlog_DearAdmin },
            {"{str_NewCertificate_FirstSentence}", StringKey.str_NewCertificate_FirstSentence },
            {"{str_CertificateExpiry_Note}", StringKey.str_CertificateExpiry_Note },
            {"{str_NewCertificate_NoteDescription}", StringKey.str_NewCertificate_NoteDescription }

        };
        public override SelfSignedEmail Build()
        {
            var result = base.Build();
            string body = string.Empty;
            var cultureFormat = DateTimeUtil.GetDateFormat(CultureInfo.CurrentCulture.ToString());
            // Split on whitespace: two parts are the date and time patterns; with three or more,
            // parts 1 and 2 are rejoined with a space to form the time pattern, so "h:mm tt" stays
            // whole.
            var parameters = cultureFormat.Split();
            // string.Format inserts the localized subject verbatim, so any braces in it are not
            // parsed.
            string subject = string.Format("{0}-{1}", "JALROVIK Device Manager", result.Subject);
            result.Subject = subject;

            if (parameters.Length == 2)
            {
                body = result.Body
             .Replace("{0}", _expiryDetails.ExpiryDate.ToString(parameters[0]))
             .Replace("{1}", _expiryDetails.ExpiryDate.ToString(parameters[1]));
        }
            else
            {
                body = result.Body
                    .Replace("{0}", _expiryDetails.ExpiryDate.ToString(parameters[0]))
                    .Replace("{1}", _expiryDetails.ExpiryDate.ToString(parameters[1] + " " + parameters[2]));
            }

            result.Body = body;
            return result;
        }
    }
}
