/*
 * Builds Firebird SQL for the report template grid: a paged SELECT over ReportTemplates and a
 * COUNT(*) query with the same filter. The source count is not a stored column. It is computed for
 * each row by a CASE that counts linked rows in ReportTemplateDevices for source type 1 or in
 * ReportTemplateViews for source type 2. That CASE is used both in the output and in searches.
 * Both query methods get a localizer through IoC and use the same WHERE builder, so the count
 * agrees with the page. Text columns use LIKE @searchValue, and enum columns become integer IN
 * lists.
 */
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using System.Text;
using System;

namespace OBROVIK.DataAccess.Data.Reports.Query
{
    class ReportListFirebirdQueryHelper
    {
        /// <summary>
        /// Paging is always applied here, because PageNumber and TemplatesPerPage are plain ints
        /// and always produce a ROWS clause. SortAsc set to false sorts descending.
        /// </summary>
        internal string GenerateQuery(GetReportTemplatesRequest request, string lang)
        {
            var langLoc = IoC.Instance().Get<ILocalizer>().Get(lang);
            var orderBy = request.SortAsc ? "ASC" : "DESC";
            var orderByExpression = GenerateOrderByExpression(request.SortColumn, langLoc, orderBy);
            var whereExpression = GenerateWhereExpression(request.SearchColumn, request.SearchValue, langLoc);

            // Worked example: page 2 with 25 templates per page gives ROWS 26 TO 50.
            int lowerPage = (request.PageNumber - 1) * request.TemplatesPerPage + 1;
            int upperPage = lowerPage + request.TemplatesPerPage - 1;

            // The WHERE clause sits inside the derived table, where only rt's columns exist and
            // not the source_count alias, so the WHERE builder repeats the CASE subqueries. The
            // CASE has no ELSE, so a template with any other source type gets a null source_count.
            return string.Format(@"SELECT * FROM (
                        SELECT
                             ""template_id""
                            ,""is_enabled""
                            ,""report_name""
                            ,""source_type""
                            ,""report_frequency""
                            ,""latest_status""
                            ,""next_report_date""
                            ,""create_by""
                            ,""last_report_date""
                            ,CASE ""source_type""
                                WHEN 1 THEN (SELECT COUNT(*) FROM ""ReportTemplateDevices"" AS rtd WHERE rtd.""template_id"" = rt.""template_id"")
                                WHEN 2 THEN (SELECT COUNT(*) FROM ""ReportTemplateViews"" AS rtv WHERE rtv.""template_id"" = rt.""template_id"")
                            END AS source_count
                            FROM ""ReportTemplates"" AS rt
                            {0}
                            ) res
                    
                    ORDER BY {1} {2}
                    ROWS {3} TO {4}", (request.SearchColumn != TemplateGridColumns.None && !string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty), orderByExpression, orderBy, lowerPage, upperPage);
        }

        /// <summary>
        /// Counts templates under the same filter as GenerateQuery, without sorting or paging. As
        /// there, the WHERE is written only when a column is chosen and the builder returned text.
        /// </summary>
        internal string GenerateCountQuery(GetReportTemplatesRequest request, string lang)
        {
            var langLoc = IoC.Instance().Get<ILocalizer>().Get(lang);

            var WhereCondition = GenerateWhereExpression(request.SearchColumn, request.SearchValue, langLoc);

            return $@"SELECT COUNT(*) AS total_count
                    FROM ""ReportTemplates"" as rt
                    {(request.SearchColumn != TemplateGridColumns.None && !string.IsNullOrEmpty(WhereCondition) ? "WHERE " + WhereCondition : string.Empty)}";
        }

        string GenerateWhereExpression(TemplateGridColumns column, string value, ILanguageLocalizer langLoc)
        {
            if (string.IsNullOrEmpty(value) || column == TemplateGridColumns.None)
            {
                return string.Empty;
            }

            StringBuilder result = new StringBuilder();
            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    return "\"create_by\" LIKE @searchValue";
                case TemplateGridColumns.Frequency:
                    {
                        List<int> list = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetSearchValues(value);

                        AppendEnum(result, "report_frequency", list);
                        return result.ToString();
                    }
                case TemplateGridColumns.ReportName:
                    return "\"report_name\" LIKE @searchValue";
                case TemplateGridColumns.Results:
                    {
                        List<int> list = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetSearchValues(value);

                        AppendEnum(result, "latest_status", list);
                        return result.ToString();
                    }
                // Matches either a source type whose localized name fits value, or a computed
                // source count that matches the LIKE parameter. The ") " that AppendEnum writes at
                // the end provides the space before OR.
                case TemplateGridColumns.SourceCount:
                    {
                        List<int> list = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetSearchValues(value);

                        AppendEnum(result, "source_type", list);
                        result.Append(@"OR (CASE ""source_type"" 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM ""ReportTemplateDevices"" as rtd WHERE rtd.""template_id"" = rt.""template_id"")
                                                WHEN 2 THEN(SELECT COUNT(*) FROM ""ReportTemplateViews"" as rtv WHERE rtv.""template_id"" = rt.""template_id"")
                                            END) LIKE @searchValue");
                        return result.ToString();
                    }
                // Columns without their own case, such as NextReports, search creator, report
                // name, frequency, latest status, source type and source count together, joined by
                // OR.
                default:
                    result.Append(" \"create_by\" LIKE @searchValue");
                    result.Append(" OR \"report_name\" LIKE @searchValue");
                    result.Append(" OR ");
                    List<int> intList = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetSearchValues(value);

                    AppendEnum(result, "report_frequency", intList);
                    result.Append(" OR ");

                    intList = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetSearchValues(value);

                    AppendEnum(result, "latest_status", intList);
                    result.Append(" OR ");

                    intList = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetSearchValues(value);

                    AppendEnum(result, "source_type", intList);
                    result.Append(@" OR (CASE ""source_type"" 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM ""ReportTemplateDevices"" as rtd WHERE rtd.""template_id"" = rt.""template_id"")
                                                WHEN 2 THEN(SELECT COUNT(*) FROM ""ReportTemplateViews"" as rtv WHERE rtv.""template_id"" = rt.""template_id"")
                                            END) LIKE @searchValue");

                    return result.ToString();
            }
        }

        /// <summary>
        /// Returns only the sort key; the caller appends the direction. Frequency and Results sort
        /// by rank instead of by the stored value, and any column not listed falls back to
        /// template_id.
        /// </summary>
        string GenerateOrderByExpression(TemplateGridColumns column, ILanguageLocalizer langLoc, string ascOrDesc)
        {
            StringBuilder sortBy = new StringBuilder("");

            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    return "\"create_by\"";
                case TemplateGridColumns.Frequency:
                    {
                        var order = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetOrders();

                        AppendOrderBy<ReportFrequency>(sortBy, "report_frequency", order);
                        return sortBy.ToString();
                    }
                case TemplateGridColumns.ReportName:
                    return "\"report_name\"";
                case TemplateGridColumns.Results:
                    {
                        var order = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetOrders();

                        AppendOrderBy<GenerationStatus>(sortBy, "latest_status", order);
                        return sortBy.ToString();
                    }
                case TemplateGridColumns.SourceCount:
                    {
                        var order = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetOrders();

                        // source_count here is the alias from the inner select, so rows sort by
                        // the computed count first and then by source type rank. Ascending, this
                        // gives source_count ASC, then a CASE over source_type, followed by the
                        // ASC that the caller appends.
                        sortBy.AppendFormat("  source_count {0}, ", ascOrDesc);
                        AppendOrderBy<ReportSourceType>(sortBy, "source_type", order);
                        return sortBy.ToString();
                    }
                case TemplateGridColumns.NextReports:
                    {
                        return "\"next_report_date\"";
                    }
                default:
                    return "\"template_id\"";
            }
        }

        /// <summary>
        /// Maps each enum value to its rank from order, as in ReportFirebirdQueryHelper. Each key
        /// is parsed back from its name to its integer and written as WHEN 'id' THEN rank. Values
        /// not in order fall through ELSE to their stored number.
        /// </summary>
        void AppendOrderBy<T>(StringBuilder query, string column, IDictionary<T, int> order)
        {
            query.Append(" CASE \"" + column + "\"");
            foreach (var i in order)
            {
                var key = (int)Enum.Parse(typeof(T), i.Key.ToString(), true);
                query.Append(string.Format(" WHEN '{0}' THEN {1}", key, i.Value));
            }
            query.Append(" ELSE \"" + column + "\" END");
        }

        /// <summary>
        /// The method always trims one character at the end, so the empty case first writes "NULL
        /// ," to give it a comma to remove. For example, [4] gives "col" IN (4 ), and an empty list
        /// gives "col" IN (NULL ), which matches no row.
        /// </summary>
        void AppendEnum(StringBuilder result, string columnName, List<int> values)
        {
            result.Append("\"" + columnName + "\" IN (");
            if (values.Count == 0)
            {
                result.Append("NULL ,");
            }
            foreach (var t in values)
            {
                result.Append(string.Format("{0} ,", t));
            }
            result.Length = result.Length - 1;
            result.Append(") ");
        }
    }
}
