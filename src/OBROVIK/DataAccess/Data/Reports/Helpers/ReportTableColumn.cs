/*
 * Holds the report table's column names as string constants so query code can refer to them by
 * name.
 */
namespace OBROVIK.DataAccess.Data.Reports.Helpers
{
    internal sealed class ReportTableColumn
    {
        public const string ReportId = "report_id";
        public const string ReportName = "report_name";
        public const string ReportTemplateId = "report_template_id";
        public const string ReportTemplateName = "report_template_name";
        public const string PriorityFlag = "priority_flag";
        public const string FileSize = "file_size";
        public const string FileFormat = "file_format";
        /// <summary>
        /// The constant is named GeneratedDate, but the column it stores is "generated_time".
        /// </summary>
        public const string GeneratedDate = "generated_time";
        public const string CreatorUserId = "creator_user_id";
        public const string UniqueFileIdentifier = "unique_file_id";
        public const string Result = "result";
        /// <summary>
        /// ReportColumnConverter uses the literal "source_count" rather than this constant, so a
        /// rename must change both.
        /// </summary>
        public const string SourceCount = "source_count";
        public const string SourceType = "source_type";
        public const string JsonDetails = "json_details";
    }
}
