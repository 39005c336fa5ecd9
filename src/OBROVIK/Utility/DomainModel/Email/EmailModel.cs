/*
 * Mutable description of one outgoing message (recipients, reply-to and BCC lists, subject, body
 * with an HTML flag, attachments), whose text form shows only recipients and subject.
 */
using System.Text;

namespace OBROVIK.Utility.DomainModel.Email
{
    public class EmailModel
    {
        public string[] SendToAddresses { get; set; }

        public string[] ReplyToAddresses { get; set; }

        public string[] BccAddresses { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public bool IsBodyHtml { get; set; }

        public EmailAttachment[] Attachments { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            // A null array prints as "<null>" instead of failing in string.Join, so {"a","b"} with
            // subject "Hi" gives " SendToAddresses: a,b, Subject: Hi".
            sb.AppendFormat(" SendToAddresses: {0},", string.Join(",", SendToAddresses ?? new [] { "<null>" }));
            sb.AppendFormat(" Subject: {0}", Subject);

            return sb.ToString();
        }
    }
}
