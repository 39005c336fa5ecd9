/*
 * Builds Firebird SQL text for the report grid: a paged SELECT over the Reports table and a
 * matching COUNT(*) query with the same filter. Both query methods get a language localizer
 * through IoC. When the caller passes no filter expression, both build one from the request's
 * first search column and first search value. Text columns are matched with LIKE against the
 * @searchValue parameter. Enum-backed columns turn the localized search text into integer ids
 * through EnumerationFilterHelper and are written as an IN list. The class keeps no state, so its
 * methods can be called in any order.
 */
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.Data.Reports.Query
{
    sealed class ReportFirebirdQueryHelper
    {
        /// <summary>
        /// A non-empty whereExpression from the caller takes precedence over the request's search
        /// fields, which are used only when it is null or empty. Paging applies only when
        /// PageNumber and ItemsPerPage are both set; otherwise every matching row is returned,
        /// sorted.
        /// </summary>
        internal string BuildQuery(GetReportRequest request, string whereExpression, string lang)
        {
            var langLoc = IoC.Instance().Get<ILocalizer>().Get(lang);
            var abstractPaging = request.PageNumber.HasValue && request.ItemsPerPage.HasValue;

            // Any SortOrder other than DESC sorts ascending. The keyword is also passed into
            // BuildOrderByExpression because the Source ordering needs it for its first sort key.
            var orderBy = request.SortOrder == SortingOrder.DESC ? "DESC" : "ASC";
            var orderByExpression = BuildOrderByExpression(request.SortByColumn, langLoc, orderBy);

            if (string.IsNullOrEmpty(whereExpression))
            {
                // Only the first search column and the first search value are used. A null
                // SearchColumns gives a null column, and BuildWhereExpression then returns an
                // empty string, so no WHERE clause is written.
                var searchByColumn = request.SearchColumns == null ? null : (ReportGridColumn?)request.SearchColumns.First();
                var searchValue = request.SearchValues != null ? request.SearchValues.First() : null;

                whereExpression = BuildWhereExpression(searchByColumn, searchValue, langLoc);
            }

            // Worked example: PageNumber 3 and ItemsPerPage 10 give lowerPage 21 and upperPage 30,
            // which become ROWS 21 TO 30. The result is null when either input is null, but then
            // abstractPaging is false and no ROWS clause is written.
            int? lowerPage = (request.PageNumber - 1) * request.ItemsPerPage + 1;
            int? upperPage = lowerPage + request.ItemsPerPage - 1;

            // The filtered select is wrapped as the derived table res so that ORDER BY and the
            // ROWS range apply to the filtered rows. ROWS n TO m selects a 1-based, inclusive
            // range of rows.
            return $@"SELECT * FROM (
                        SELECT
                             ""report_id""
                            ,""report_name""
                            ,""report_template_id""
                            ,""report_template_name""                            
                            ,""priority_flag""
                            ,""file_size""
                            ,""file_format""
                            ,""generated_time""
                            ,""creator_user_id""
                            ,""unique_file_id""
                            ,""source_count""
                            ,""source_type""
                            ,""result""
                            FROM ""Reports"" AS rs
                            {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}
                            ) res
                    
                    ORDER BY {orderByExpression} {orderBy}
                    {(abstractPaging ? $" ROWS {lowerPage} TO {upperPage}" : string.Empty)}";
        }

        /// <summary>
        /// Counts the rows under the same filter as BuildQuery, falling back to the request's
        /// search fields in the same way. The grid's total therefore matches the paged results. No
        /// ordering or paging is applied.
        /// </summary>
        internal string BuildCountQuery(GetReportRequest request, string whereExpression, string lang)
        {
            var langLoc = IoC.Instance().Get<ILocalizer>().Get(lang);

            if (string.IsNullOrEmpty(whereExpression))
            {
                var searchByColumn = request.SearchColumns == null ? null : (ReportGridColumn?)request.SearchColumns.First();
                var searchValue = request.SearchValues != null ? request.SearchValues.First() : null;
                whereExpression = BuildWhereExpression(searchByColumn, searchValue, langLoc);
            }

            return $@"SELECT COUNT(*) AS total_count
                    FROM ""Reports"" AS rs
                    {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}";
        }

        string BuildWhereExpression(ReportGridColumn? column, string value, ILanguageLocalizer langLocalizer)
        {
            if (!column.HasValue)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            switch (column)
            {
                case ReportGridColumn.ReportName:
                {
                    AppendLikeExpression(result, "report_name");

                    return result.ToString();
                }
                case ReportGridColumn.PriorityFlag:
                {
                    AppendLikeExpression(result, "priority_flag");

                    return result.ToString();
                }
                // Matches a row when its source type's localized name fits value, or when
                // source_count matches the LIKE parameter. AppendEnum ends its IN list with ") ",
                // which keeps the appended OR separated from it.
                case ReportGridColumn.Source:
                {
                    var typeIds = new EnumerationFilterHelper<ReportSourceType>(langLocalizer).GetSearchValues(value);
                    AppendEnum(result, "source_type", typeIds);
                    result.Append(" OR ");
                    AppendLikeExpression(result, "source_count");

                    return result.ToString();
                }
                case ReportGridColumn.FileFormat:
                {
                    AppendInRangeExpression<ReportFileFormat>(result, "file_format", value, langLocalizer);

                    return result.ToString();
                }
                case ReportGridColumn.GeneratedDate:
                {
                    AppendLikeExpression(result, "generated_time");
                    return result.ToString();
                }
                // Columns without their own case, such as FileSize or Results, search report name,
                // priority, file format, source type and source count at once, joined by OR.
                default:
                {
                    AppendLikeExpression(result, "report_name");
                    result.Append(" OR ");
                    AppendLikeExpression(result, "priority_flag");
                    result.Append(" OR ");

                    AppendInRangeExpression<ReportFileFormat>(result, "file_format", value, langLocalizer);
                    result.Append(" OR ");

                    var intList = new EnumerationFilterHelper<ReportSourceType>(langLocalizer).GetSearchValues(value);
                    AppendEnum(result, "source_type", intList);
                    result.Append(" OR ");
                    AppendLikeExpression(result, "source_count");

                    return result.ToString();
                }
            }
        }

        /// <summary>
        /// Returns only the sort key; the caller appends ASC or DESC after it. A missing column, or
        /// one not listed here, falls back to report_id.
        /// </summary>
        string BuildOrderByExpression(ReportGridColumn? column, ILanguageLocalizer langLoc, string ascOrDesc)
        {
            if (column.HasValue)
            {
                var orderby = new StringBuilder(string.Empty);
                switch (column.Value)
                {
                    case ReportGridColumn.ReportName:
                    {
                        return "\"report_name\"";
                    }
                    case ReportGridColumn.PriorityFlag:
                    {
                        return "\"priority_flag\"";
                    }
                    case ReportGridColumn.Source:
                    {
                        // For Source the key has two terms. With DESC the clause reads
                        // "source_count" DESC, then a CASE over source_type, and the caller adds a
                        // final DESC after the CASE. Rows sort by count first and then by the rank
                        // that GetOrders gives each source type.
                        var order = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetOrders();

                        orderby.AppendFormat("  \"source_count\" {0}, ", ascOrDesc);
                        AppendOrderBy<ReportSourceType>(orderby, "source_type", order);

                        return orderby.ToString();
                    }
                    case ReportGridColumn.FileFormat:
                    {
                        return "\"file_format\"";
                    }
                    case ReportGridColumn.FileSize:
                    {
                        return "\"file_size\"";
                    }
                    case ReportGridColumn.GeneratedDate:
                    {
                        return "\"generated_time\"";
                    }
                    case ReportGridColumn.Results:
                    {
                        return "\"result\"";
                    }
                }
            }

            return "\"report_id\"";
        }

        /// <summary>
        /// Turns the localized text in value into the integer ids of enum T and writes them as an
        /// IN list on columnName.
        /// </summary>
        static void AppendInRangeExpression<T>(StringBuilder query, string columnName, string value, ILanguageLocalizer languageLocalizer) 
            where T : struct, IConvertible
        {
            var formatIds = new EnumerationFilterHelper<T>(languageLocalizer).GetSearchValues(value);
            AppendEnum(query, columnName, formatIds);
        }

        static void AppendLikeExpression(StringBuilder query, string columnName)
        {
            query.Append(" \"" + columnName + "\" LIKE @searchValue");
        }
        /// <summary>
        /// Writes a CASE that replaces each enum value with its rank from order, so rows sort by
        /// that rank instead of by the stored number. Each key is parsed back from its name to its
        /// integer. For example, a member with value 2 and rank 0 gives WHEN '2' THEN 0. Values not
        /// in order fall through ELSE to their own stored number.
        /// </summary>
        void AppendOrderBy<T>(StringBuilder query, string column, IDictionary<T, int> order)
        {
            query.Append(" CASE \"" + column + "\"");
            foreach (var i in order)
            {
                var key = (int)global::System.Enum.Parse(typeof(T), i.Key.ToString(), true);
                query.Append(string.Format(" WHEN '{0}' THEN {1}", key, i.Value));
            }
            query.Append(" ELSE \"" + column + "\" END");
        }
        /// <summary>
        /// For example, values 3 and 5 produce "col" IN (3 ,5 ): the loop writes "3 ,5 ," and the
        /// last comma is cut off. An empty list gives IN (NULL), which matches no row, so search
        /// text that names no enum member makes that term match nothing.
        /// </summary>
        static void AppendEnum(StringBuilder result, string columnName, List<int> values)
        {
            result.Append("\"" + columnName + "\" IN (");
            foreach (var t in values)
            {
                result.Append(string.Format("{0} ,", t));
            }
            if (values.Count > 0)
            {
                result.Length = result.Length - 1;
            }
            else
            {
                result.Append("NULL");
            }
            result.Append(") ");
        }
    }
}
