/*
 * XML-serialized settings pairing SMTP server settings with a list of admin email addresses.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration {
    public class CachedEmailSettings {
        [XmlElement("smtpServerSettings")]
        public SmtpServerSettings SmtpServerSettings { get; set; }

        /// <summary>
        /// As a List, XmlSerializer writes one adminEmailAddress element per entry.
        /// </summary>
        [XmlElement("adminEmailAddress")]
        public List<string> AdminEmailAddress { get; set; }
    }
}
