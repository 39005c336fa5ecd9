/*
 * Fills the expiry-notification email. The base class loads the HTML template and swaps its
 * localized tokens, then Build stamps the certificate's expiry and new-installation moments into
 * it. Dates use the pattern DateTimeUtil returns for the current culture, split on whitespace into
 * a date part and a time part. Body placeholders {0} and {1} receive the expiry date and time, and
 * {2} and {3} the new-certificate installation date and time; the subject gets only {0} and {1}.
 */
using OBROVIK.Service.SystemConfigurationCore.Model;
using OBROVIK.Utility.Resources;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using System.Globalization;

namespace OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification
{
    /// <summary>
    /// Load email template for expiry period notification
    /// </summary>
    public class ExpiryNotificationTemplateBuilder : SelfSignedEmailTemplateBuilder
    {
        /// <summary>
        /// Holds the two dates that Build writes into the subject and body.
        /// </summary>
        protected SelfSignedExpiryDetails _expiryDetails;

        public ExpiryNotificationTemplateBuilder(SelfSignedExpiryDetails expiryDetails)
        {
            _expiryDetails = expiryDetails;
        }

        protected override string FileName => "SelfSignedCertificateExpiryNotification_EmailTemplate.html";

        protected override bool IsBodyHtml => true;

        protected override StringKey Subject => StringKey.str_CertificateExpiry_Subject;

        /// <summary>
        /// Maps each template token to its resource key; the base class replaces every token with
        /// the localized text, and a new dictionary is built on each read.
        /// </summary>
        protected override IDictionary<string, StringKey> StringMapper => new Dictionary<string, StringKey>()
        {
            {"{str_CertificateExpiry_Subject}", StringKey.str_CertificateExpiry_Subject },
            {"{str_Auditlog_DearAdmin}", StringKey.str_Auditlog_DearAdmin },
            {"{str_CertificateExpiry_FirstSentence}", StringKey.str_CertificateExpiry_FirstSentence },
            {"{str_CertificateExpiry_SecondSentence}", StringKey.str_CertificateExpiry_SecondSentence },
            {"{str_CertificateExpiry_ThirdSentence}", StringKey.str_CertificateExpiry_ThirdSentence },
            {"{str_CertificateExpiry_Note}", StringKey.str_CertificateExpiry_Note },
            {"{str_CertificateExpiry_NoteDescription}", StringKey.str_CertificateExpiry_NoteDescription }

        };

        public override SelfSignedEmail Build()
        {
            var result = base.Build();
            string body = string.Empty;
            var cultureFormat = DateTimeUtil.GetDateFormat(CultureInfo.CurrentCulture.ToString());
            var parameters = cultureFormat.Split();
            // The fixed name prefix is joined before placeholder replacement; string.Format does
            // not reparse the inserted subject, so its {0} and {1} survive for the Replace calls
            // below.
            string subject = string.Format("{0}-{1}", "JALROVIK Device Manager", result.Subject);

            // Example: "dd/MM/yyyy HH:mm" splits into two parts, used as date and time patterns;
            // "M/d/yyyy h:mm tt" splits into three, and parts 1 and 2 are rejoined as "h:mm tt".
            // Parts past the third are ignored.
            if (parameters.Length == 2)
            {
                subject = subject.Replace("{0}", _expiryDetails.ExpiryDate.ToString(parameters[0])).Replace("{1}", _expiryDetails.ExpiryDate.ToString(parameters[1]));
            }
            else
            {
                subject = subject.Replace("{0}", _expiryDetails.ExpiryDate.ToString(parameters[0])).Replace("{1}", _expiryDetails.ExpiryDate.ToString(parameters[1] + " " + parameters[2]));

            }
            result.Subject = subject;

            if (parameters.Length == 2)
            {
                body = result.Body
                .Replace("{0}", _expiryDetails.ExpiryDate.ToString(parameters[0]))
                .Replace("{1}", _expiryDetails.ExpiryDate.ToString(parameters[1]))
                .Replace("{2}", _expiryDetails.NewCertInstallationDate.ToString(parameters[0]))
                .Replace("{3}", _expiryDetails.NewCertInstallationDate.ToString(parameters[1]));
            }
            else
            {
                body = result.Body
                  .Replace("{0}", _expiryDetails.ExpiryDate.ToString(parameters[0]))
                  .Replace("{1}", _expiryDetails.ExpiryDate.ToString(parameters[1] + " " + parameters[2]))
                  .Replace("{2}", _expiryDetails.NewCertInstallationDate.ToString(parameters[0]))
                  .Replace("{3}", _expiryDetails.NewCertInstallationDate.ToString(parameters[1] + " " + parameters[2]));
            }

            result.Body = body;
            return result;
        }
    }
}
