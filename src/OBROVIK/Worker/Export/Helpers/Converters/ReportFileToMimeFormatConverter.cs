/*
 * Maps each ReportFileFormat to its MIME type string, falling back to CSV and text/csv with
 * throwExceptionIfNotFound false; Init clears Map before adding the four formats.
 */
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Worker.Export.Helpers.Converters
{
    public sealed class ReportFileToMimeFormatConverter : BaseMapConverter<ReportFileFormat, string>
    {
        /// <summary>
        /// These constants hold the same strings as the constants of the extension converter.
        /// </summary>
        public const string HTML = "text/html";
        public const string PDF = "application/pdf";
        public const string XML = "text/xml";
        public const string CSV = "text/csv";
        /// <summary>
        /// Shared instance built with the CSV default, so callers need not construct one.
        /// </summary>
        public static readonly ReportFileToMimeFormatConverter Instance = new ReportFileToMimeFormatConverter();

        public ReportFileToMimeFormatConverter() : this(ReportFileFormat.CSV, CSV)
        {
        }

        public ReportFileToMimeFormatConverter(ReportFileFormat defaultKey, string defaultValue) : base(defaultKey, defaultValue, throwExceptionIfNotFound: false)
        {
        }

        protected override void Init()
        {
            Map.Clear();

            Map.Add(ReportFileFormat.HTML, HTML);
            Map.Add(ReportFileFormat.PDF, PDF);
            Map.Add(ReportFileFormat.XML, XML);
            Map.Add(ReportFileFormat.CSV, CSV);
        }
    }
}
