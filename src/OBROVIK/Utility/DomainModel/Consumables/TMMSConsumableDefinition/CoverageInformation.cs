using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition
{
    /// <summary>
    /// Coverage split by color. The three black entries are kept apart: total, from color jobs and
    /// from monochrome jobs.
    /// </summary>
    public class CoverageColor
    {
        [XmlElement("black_total")]
        public CoverageData BlackTotal { get; set; }

        [XmlElement("black_color")]
        public CoverageData BlackColor { get; set; }

        [XmlElement("black_monochrome")]
        public CoverageData BlackMonochrome { get; set; }

        [XmlElement("cyan")]
        public CoverageData Cyan { get; set; }

        [XmlElement("magenta")]
        public CoverageData Magenta { get; set; }

        [XmlElement("yellow")]
        public CoverageData Yellow { get; set; }
    }

    /// <summary>
    /// Average and usage page are non-nullable, so a missing element deserializes as 0.
    /// </summary>
    public class CoverageData
    {
        /// <summary>
        /// Get or set average IN KROME Mode unit : [%]
        /// </summary>
        [XmlElement("average")]
        public uint Avergae { get; set; }

        /// <summary>
        /// Get or set usage page
        /// </summary>
        [XmlElement("usage_page")]
        public uint UsagePage { get; set; }
    }

    /// <summary>
    /// Coverage values together with the period they cover.
    /// </summary>
    public class CoverageInformation
    {
        /// <summary>
        /// Get or set value data
        /// </summary>
        [XmlElement("value")]
        public CoverageType Value { get; set; }

        /// <summary>
        /// Get or set period
        /// </summary>
        [XmlElement("period")]
        public CoveragePeriod Period { get; set; }
    }

    /// <summary>
    /// Start and end are longs, and each is 0 when its element is missing.
    /// </summary>
    public class CoveragePeriod
    {
        /// <summary>
        /// Get or set start_date
        /// </summary>
        [XmlElement("start_date")]
        public long StartDate { get; set; }

        /// <summary>
        /// Get or set end_date
        /// </summary>
        [XmlElement("end_date")]
        public long EndDate { get; set; }
    }

    /// <summary>
    /// Coverage broken down by job type. A job type that is not reported stays null.
    /// </summary>
    public class CoverageType
    {
        /// <summary>
        /// Get or set total
        /// </summary>
        [XmlElement("total")]
        public CoverageColor Total { get; set; }

        /// <summary>
        /// Get or set copy
        /// </summary>
        [XmlElement("copy")]
        public CoverageColor Copy { get; set; }

        /// <summary>
        /// Get or set printer data
        /// </summary>
        [XmlElement("printer")]
        public CoverageColor Printer { get; set; }

        /// <summary>
        /// Get or set fax data
        /// </summary>
        [XmlElement("fax")]
        public CoverageColor Fax { get; set; }
    }
}
