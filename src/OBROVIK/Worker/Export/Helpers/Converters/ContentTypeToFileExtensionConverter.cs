/*
 * Maps lower-case file extensions to MIME types, for example "pdf" to application/pdf; the default
 * pair is "csv" and text/csv, and throwExceptionIfNotFound is false.
 */
using OBROVIK.Utility.Common.Common;

namespace OBROVIK.Worker.Export.Helpers.Converters
{
    public sealed class ContentTypeToFileExtensionConverter : BaseMapConverter<string, string>
    {
        public const string HTML = "text/html";
        public const string PDF = "application/pdf";
        public const string XML = "text/xml";
        public const string CSV = "text/csv";
        /// <summary>
        /// Shared instance built with the csv default.
        /// </summary>
        public static readonly ContentTypeToFileExtensionConverter Instance = new ContentTypeToFileExtensionConverter();

        public ContentTypeToFileExtensionConverter() : this("csv", CSV)
        {
        }

        public ContentTypeToFileExtensionConverter(string defaultFileExtension, string defaultContentType) : base(defaultFileExtension, defaultContentType, throwExceptionIfNotFound: false)
        {
        }

        protected override void Init()
        {
            // Clearing first keeps a repeated Init at exactly these four entries.
            Map.Clear();

            Map.Add("html", HTML);
            Map.Add("pdf", PDF);
            Map.Add("xml", XML);
            Map.Add("csv", CSV);
        }
    }
}
