using System.Xml.Serialization;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// Error body that the DORDALIX API sends with a 401 or 403 answer.
    /// </summary>
    [XmlRoot("response")]
    public class ErrorResponse
    {
        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        [XmlElement("code")]
        public string Code { get; set; }
    }
}
