/*
 * Builds SQL Server query text for a paged, sortable and searchable grid of report templates, plus
 * a matching row count. GenerateQuery numbers rows from ReportTemplates with ROW_NUMBER in a
 * subquery, keeps one page by row number and then re-sorts it. GenerateCountQuery applies the same
 * WHERE text without paging. Both get their filter from GenerateWhereExpression. There, text
 * columns use LIKE against a @searchValue parameter that the caller must bind, and enum columns
 * become IN lists of the values EnumerationFilterHelper matches to the text under the localizer
 * for the requested language. Enum sorts use CASE expressions that map stored values to localized
 * order positions.
 */
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using System.Collections.Generic;
using System;
using System.Text;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.DataAccess.Data.Reports.Query
{
    internal class ReportListQueryHelper
    {
        internal string GenerateQuery(GetReportTemplatesRequest request, string lang)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(lang);
            // The same word follows both the ROW_NUMBER ordering and the outer ORDER BY, so the
            // numbering and the final order agree.
            var sortDirection = request.SortAsc ? "ASC" : "DESC";
            var whereExpression = GenerateWhereExpression(request.SearchColumn, request.SearchValue, localizer);

            // The outer WHERE keeps one page and the outer ORDER BY re-sorts it, since row numbers
            // alone do not order the result. PageNumber 3 with TemplatesPerPage 20 gives rows 41
            // to 60. source_count counts device rows for source_type 1 and view rows for 2, and is
            // NULL for any other type.
            return string.Format(@"SELECT * FROM (
                        SELECT ROW_NUMBER() OVER(ORDER BY {0} {1}) AS rownumber
                            ,[template_id]
                            ,[is_enabled]
                            ,[report_name]
                            ,[source_type]
                            ,[report_frequency]
                            ,[latest_status]
                            ,[create_by]
                            ,[next_report_date]
                            ,[last_report_date]
                            ,source_count = CASE [source_type] 
                                                WHEN 1 THEN (SELECT COUNT(*) FROM [ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN (SELECT COUNT(*) FROM [ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                            END
                            FROM [ReportTemplates] AS rt
                                {2}
                            ) res
                    WHERE rownumber BETWEEN {3} AND {4}
                    ORDER BY {5} {6}",
            GenerateOrderByExpression(request.SortColumn, localizer, sortDirection, isRowNumberExpr: true),
            sortDirection,
            !string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty,
            (request.PageNumber - 1) * request.TemplatesPerPage + 1,
            (request.PageNumber - 1) * request.TemplatesPerPage + request.TemplatesPerPage,
            GenerateOrderByExpression(request.SortColumn, localizer, sortDirection, isRowNumberExpr: false),
            sortDirection);
        }

        /// <summary>
        /// Uses the same filter as GenerateQuery, so the total matches the rows being paged.
        /// </summary>
        internal string GenerateCountQuery(GetReportTemplatesRequest request, string lang)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(lang);
            var whereExpression = GenerateWhereExpression(request.SearchColumn, request.SearchValue, localizer);
            return $@"SELECT COUNT(*) AS total_count
                    FROM [ReportTemplates] as rt
                    {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}";
        }

        private string GenerateWhereExpression(TemplateGridColumns column, string value, ILanguageLocalizer langLoc)
        {
            if (string.IsNullOrEmpty(value) || column == TemplateGridColumns.None)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    return "create_by LIKE @searchValue";
                case TemplateGridColumns.Frequency:
                    var reportFrequencies = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "report_frequency", reportFrequencies);
                    return result.ToString();
                case TemplateGridColumns.ReportName:
                    return "report_name LIKE @searchValue";
                case TemplateGridColumns.Results:
                    var generationStatuses = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "latest_status", generationStatuses);
                    return result.ToString();
                case TemplateGridColumns.SourceCount:
                    var srcTypes = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "source_type", srcTypes);
                    // SourceCount matches either a source type name or the computed count,
                    // compared with LIKE. The trailing space from AppendEnum keeps the IN list
                    // apart from this OR.
                    result.Append(@"OR (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                            END) LIKE @searchValue");
                    return result.ToString();
                // Any other column searches creator, name, frequency, status, source type and
                // count together. The ORs need no grouping because nothing else is joined with
                // them in the WHERE clause.
                default:
                    result.Append(" create_by LIKE @searchValue");
                    result.Append(" OR report_name LIKE @searchValue");
                    result.Append(" OR ");
                    var freqs = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "report_frequency", freqs);
                    result.Append(" OR ");
                    freqs = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "latest_status", freqs);
                    result.Append(" OR ");
                    freqs = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "source_type", freqs);
                    result.Append(@" OR (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                            END) LIKE @searchValue");
                    return result.ToString();
            }
        }

        /// <summary>
        /// Returns only the sort key, and the caller appends the direction. Enum columns sort by
        /// the position the order map gives each value, and unlisted columns, including None, fall
        /// back to template_id.
        /// </summary>
        private string GenerateOrderByExpression(TemplateGridColumns column, ILanguageLocalizer langLoc,
            string ascOrDesc, bool isRowNumberExpr)
        {
            var query = new StringBuilder("");
            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    return "[create_by]";
                case TemplateGridColumns.Frequency:
                    var freqOrder = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetOrders();
                    AppendOrderBy(query, "report_frequency", freqOrder);
                    return query.ToString();
                case TemplateGridColumns.ReportName:
                    return "[report_name]";
                case TemplateGridColumns.Results:
                    var statusOrder = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetOrders();
                    AppendOrderBy(query, "latest_status", statusOrder);
                    return query.ToString();
                case TemplateGridColumns.SourceCount:
                    var traceTypeOrder = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetOrders();
                    // An OVER clause cannot use the source_count alias from its own SELECT, so the
                    // CASE subquery is repeated here, while the outer query reads the alias from
                    // res. The result is 'count DIR, CASE source_type ... END', and the caller
                    // adds DIR again, so with DESC both keys sort descending.
                    if (isRowNumberExpr)
                    {
                        query.AppendFormat(@" (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                            END) {0}, ", ascOrDesc);
                    }
                    else
                    {
                        query.Append(" source_count " + ascOrDesc + ", ");
                    }
                    AppendOrderBy(query, "source_type", traceTypeOrder);
                    return query.ToString();
                case TemplateGridColumns.IsEnabled:
                    return "[is_enabled]";
                case TemplateGridColumns.NextReports:
                    return "[next_report_date]";
                default:
                    return "[template_id]";
            }
        }

        private void AppendOrderBy<T>(StringBuilder query, string column, IDictionary<T, int> order)
        {
            // Produces ' CASE col WHEN 'v' THEN p ... ELSE col END', where v is the integer value
            // of each map key and p is its position. For the map {A: 2, B: 1}, B sorts before A in
            // ascending order, and values absent from the map sort by their stored number.
            query.Append(" CASE " + column);
            foreach (var item in order)
            {
                // T must be an enum that names every key, or Enum.Parse throws, and the unboxing
                // cast needs an int underlying type.
                var enumValue = (int)Enum.Parse(typeof(T), item.Key.ToString(), ignoreCase: true);
                query.Append($" WHEN '{enumValue}' THEN {item.Value}");
            }
            query.Append(" ELSE " + column + " END");
        }

        /// <summary>
        /// Writes "column IN (a ,b )". The trailing comma is trimmed by shortening the builder by
        /// one character. With an empty list the list holds only NULL, which matches no row.
        /// </summary>
        private void AppendEnum(StringBuilder result, string columnName, List<int> values)
        {
            result.Append(columnName + " IN (");
            foreach (var order in values)
            {
                result.Append($"{order} ,");
            }
            if (values.Count == 0)
            {
                result.Append("NULL ,");
            }
            result.Length = result.Length - 1;
            // The trailing space lets the 'OR (' fragment in GenerateWhereExpression follow
            // directly.
            result.Append(") ");
        }
    }
}
