using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Log Submission
    /// </summary>
    public class LogSubmission
    {
        /// <summary>
        /// Polling Interval
        /// </summary>
        [XmlElement(ElementName = "polling_interval")]
        public int PollingInterval { get; set; }

        /// <summary>
        /// Report Type
        /// </summary>
        [XmlElement(ElementName = "report_type")]
        public ReportType ReportType { get; set; }

        /// <summary>
        /// Report Format
        /// </summary>
        [XmlElement(ElementName = "format")]
        public ReportFormatType ReportFormatType { get; set; }

        /// <summary>
        /// Upload URL
        /// </summary>
        [XmlElement(ElementName = "upload_url")]
        public string UploadURL { get; set; }

        /// <summary>
        /// Report Time
        /// </summary>
        [XmlElement(ElementName = "reporting_time")]
        public string ReportingTime { get; set; }

    }
}
