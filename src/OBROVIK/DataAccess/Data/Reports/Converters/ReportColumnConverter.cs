/*
 * Maps each report grid column enum value to the table column name string it corresponds to,
 * filling the base converter's Map in Init; the shared Instance uses ReportName and "report_name"
 * as its default pair.
 */
using OBROVIK.DataAccess.Data.Reports.Helpers;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.Reports.Enums;

namespace OBROVIK.DataAccess.Data.Reports.Converters
{
    internal sealed class ReportColumnConverter : BaseMapConverter<ReportGridColumn, string>
    {
        internal static readonly ReportColumnConverter Instance = new ReportColumnConverter();

        /// <summary>
        /// Passes throwExceptionIfNotFound as false, with ReportName and "report_name" as the
        /// default key and value.
        /// </summary>
        internal ReportColumnConverter()
            : this(ReportGridColumn.ReportName, "report_name", false)
        {
        }

        internal ReportColumnConverter(
            ReportGridColumn defaultKey,
            string defaultValue,
            bool throwExceptionIfNotFound)
            : base(defaultKey, defaultValue, throwExceptionIfNotFound)
        {
        }

        protected override void Init()
        {
            // Clearing first means a repeated Init call rebuilds the map instead of adding every
            // key a second time.
            Map.Clear();
            Map.Add(ReportGridColumn.ReportName, ReportTableColumn.ReportName);
            Map.Add(ReportGridColumn.FileSize, ReportTableColumn.FileSize);
            Map.Add(ReportGridColumn.FileFormat, ReportTableColumn.FileFormat);
            Map.Add(ReportGridColumn.GeneratedDate, ReportTableColumn.GeneratedDate);
            Map.Add(ReportGridColumn.Source, ReportTableColumn.SourceType);
            // This literal has the same value as ReportTableColumn.SourceCount; keep the two in
            // step.
            Map.Add(ReportGridColumn.SourceCount, "source_count");
        }
    }
}
