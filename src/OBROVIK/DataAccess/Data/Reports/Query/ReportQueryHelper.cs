/*
 * Builds SQL Server query text for a paged, sortable and searchable list of generated reports in
 * the Reports table, plus a row count, and turns structured search input into filter constraint
 * objects. BuildQuery and BuildCountQuery take a ready WHERE expression from the caller. Only when
 * that text is empty do they build one from the first search column and value. Text columns
 * compare by LIKE to a @searchValue parameter that the caller must bind, and enum columns become
 * IN lists of the values EnumerationFilterHelper matches under the request language.
 * CreateConstraint does not use the SQL builders; it groups filters by how their results combine.
 */
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Validators;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.Data.Reports.Query
{
    internal sealed class ReportQueryHelper
    {
        internal string BuildQuery(GetReportRequest request, string whereExpression, string lang)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(lang);
            // Paging applies only when both PageNumber and ItemsPerPage are set; otherwise every
            // matching row is returned, still numbered and sorted.
            bool useLimitPerPage = request.PageNumber != null && request.ItemsPerPage != null;
            // Any SortOrder other than Decreasing sorts ascending.
            string sortingOrder = request.SortOrder == SortingOrder.Decreasing ? "DESC" : "ASC";

            if (string.IsNullOrEmpty(whereExpression))
            {
                // Only the first column and value are used here. A null list yields null, and a
                // null column yields no filter. A non-null but empty list makes First throw, so
                // callers pass either null or at least one entry.
                var column = request.SearchColumns?.First();
                var searchValue = request.SearchValues?.First();
                whereExpression = BuildWhereExpression(column, searchValue, localizer);
            }

            // For PageNumber 2 and ItemsPerPage 25 the bounds are 26 and 50. Both ORDER BY places
            // get the same key, because BuildOrderByExpression returns the same text whatever
            // isRowNumberExpr is, and every column it names is stored and selected in both
            // SELECTs.
            return $@"SELECT * FROM (
                        SELECT
                             ROW_NUMBER() OVER(ORDER BY {BuildOrderByExpression(request.SortByColumn, localizer, sortingOrder, isRowNumberExpr: true)} {sortingOrder}) AS rownumber
                            ,[report_id]
                            ,[report_name]
                            ,[report_template_id]
                            ,[report_template_name]                            
                            ,[priority_flag]
                            ,[file_size]
                            ,[file_format]
                            ,[generated_time]
                            ,[creator_user_id]
                            ,[unique_file_id]
                            ,[source_count]
                            ,[source_type] 
                            ,[result]                          
                            FROM [Reports] AS rs
                                {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}
                            ) res

                        {(useLimitPerPage ? $"WHERE rownumber BETWEEN {((request.PageNumber - 1) * request.ItemsPerPage + 1)} AND {((request.PageNumber - 1) * request.ItemsPerPage + request.ItemsPerPage)}" : string.Empty)}

                    ORDER BY {BuildOrderByExpression(request.SortByColumn, localizer, sortingOrder, isRowNumberExpr: false)} {sortingOrder}";
        }

        /// <summary>
        /// Uses the same filter fallback as BuildQuery, without paging or sort, so the total
        /// matches the paged rows.
        /// </summary>
        internal string BuildCountQuery(GetReportRequest request, string whereExpression, string lang)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(lang);

            if (string.IsNullOrEmpty(whereExpression))
            {
                var column = request.SearchColumns?.First();
                var searchValue = request.SearchValues?.First();
                whereExpression = BuildWhereExpression(column, searchValue, localizer);
            }

            return $@"SELECT COUNT(*) AS total_count
                    FROM [Reports] AS rs
                    {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}";
        }

        /// <summary>
        /// Unlike the template grid, only a missing column turns the filter off; an empty value
        /// with a column still yields an expression.
        /// </summary>
        private string BuildWhereExpression(ReportGridColumn? column, string value, ILanguageLocalizer langLocalizer)
        {
            if (!column.HasValue)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            switch (column)
            {
                case ReportGridColumn.ReportName:
                    AppendLikeExpression(result, "report_name");
                    return result.ToString();
                case ReportGridColumn.PriorityFlag:
                    AppendLikeExpression(result, "priority_flag");
                    return result.ToString();
                // Source matches either a source type name or the source_count column by LIKE.
                case ReportGridColumn.Source:
                    var srcTypes = new EnumerationFilterHelper<ReportSourceType>(langLocalizer).GetSearchValues(value);
                    AppendEnum(result, "source_type", srcTypes);
                    result.Append(" OR ");
                    AppendLikeExpression(result, "source_count");
                    return result.ToString();
                case ReportGridColumn.FileFormat:
                    AppendInRangeExpression<ReportFileFormat>(result, "file_format", value, langLocalizer);
                    return result.ToString();
                case ReportGridColumn.GeneratedDate:
                    AppendLikeExpression(result, "generated_time");
                    return result.ToString();
                // Any other column, such as All, FileSize or Results, ORs together the name,
                // priority, file format, source type and source count conditions. FileSize and
                // Results have no search of their own.
                default:
                    AppendLikeExpression(result, "report_name");
                    result.Append(" OR ");
                    AppendLikeExpression(result, "priority_flag");
                    result.Append(" OR ");
                    AppendInRangeExpression<ReportFileFormat>(result, "file_format", value, langLocalizer);
                    result.Append(" OR ");
                    var types = new EnumerationFilterHelper<ReportSourceType>(langLocalizer).GetSearchValues(value);
                    AppendEnum(result, "source_type", types);
                    result.Append(" OR ");
                    AppendLikeExpression(result, "source_count");
                    return result.ToString();
            }
        }

        /// <summary>
        /// Returns the sort key without a direction, except in the Source case, and the caller
        /// appends ascOrDesc. A null or unlisted column sorts by report_id.
        /// </summary>
        private string BuildOrderByExpression(ReportGridColumn? column, ILanguageLocalizer localizer,
            string ascOrDesc, bool isRowNumberExpr)
        {
            if (column.HasValue)
            {
                var query = new StringBuilder(string.Empty);
                switch (column.Value)
                {
                    case ReportGridColumn.ReportName:
                        return "report_name";
                    case ReportGridColumn.PriorityFlag:
                        return "priority_flag";
                    case ReportGridColumn.Source:
                        var traceTypeOrder = new EnumerationFilterHelper<ReportSourceType>(localizer).GetOrders();
                        // Here source_type is sorted first by its localized CASE, then by
                        // source_count, both in the requested direction.
                        AppendOrderBy(query, "source_type", traceTypeOrder);
                        query.Append(" " + ascOrDesc + ", [source_count]");
                        return query.ToString();
                    case ReportGridColumn.FileFormat:
                        var reportFormatOrder = new EnumerationFilterHelper<ReportFileFormat>(localizer).GetOrders();
                        AppendOrderBy(query, "file_format", reportFormatOrder);
                        return query.ToString();
                    case ReportGridColumn.FileSize:
                        return "file_size";
                    case ReportGridColumn.GeneratedDate:
                        return "generated_time";
                    case ReportGridColumn.Results:
                        return "result";
                }
            }
            return "report_id";

        }

        #region Constraints

        /// <summary>
        /// Builds constraints from parallel arrays, where entry i pairs columns[i] with
        /// conditions[i] and values[i], so conditions and values need at least as many items as
        /// columns. Null or empty columns give null, and entries with an empty value are skipped.
        /// All becomes its own OR group over eight columns, and FileFormat becomes its own OR group
        /// of enum filters for the user's language. Every other column joins one shared group,
        /// combined by matchAllCriteria and added last.
        /// </summary>
        public static IEnumerable<FilterConstraint<ReportGridColumn>> CreateConstraint(
                IEnumerable<ReportGridColumn> searchColumns, IEnumerable<Condition> searchConditions, IEnumerable<string> searchValues,
                bool matchAllCriteria, string userLanguage)
        {
            if (BasicHelper.IsNullOrEmpty(searchColumns))
            {
                return null;
            }

            var columns = searchColumns.ToArray();
            var values = searchValues.ToArray();
            var conditions = searchConditions.ToArray();
            var criteria = new List<FilterConstraint<ReportGridColumn>>();
            var enumFilters = new List<Filter<ReportGridColumn>>();
            // Example: columns [ReportName, All, FileFormat] with values ["x", "", "y"] skip the
            // All entry and return the FileFormat group, then one group holding the ReportName
            // filter.
            for (int i = 0; i < columns.Length; i++)
            {
                if (!string.IsNullOrEmpty(values[i]))
                {
                    if (columns[i] == ReportGridColumn.All)
                    {
                        var filters = new List<Filter<ReportGridColumn>>();
                        // Every column receives the same condition and value, except FileFormat,
                        // which expands the text into enum filters as the single-column case does.
                        foreach (var column in new[] { ReportGridColumn.ReportName, ReportGridColumn.PriorityFlag, ReportGridColumn.Source, ReportGridColumn.FileFormat, ReportGridColumn.FileSize, ReportGridColumn.GeneratedDate, ReportGridColumn.SourceCount, ReportGridColumn.Results })
                        {
                            if (column == ReportGridColumn.FileFormat)
                            {
                                var convertor = new EnumerationFilterHelper<ReportFileFormat>(userLanguage);
                                filters.AddRange(convertor.CreateEnumFilters(ReportGridColumn.FileFormat, values[i]));
                            }
                            else
                            {
                                filters.Add(CreateSimpleFilter(column, conditions[i], values[i]));
                            }
                        }
                        criteria.Add(new FilterConstraint<ReportGridColumn>
                        {
                            MatchAllCriteria = false,
                            Filters = filters
                        });
                    }
                    else
                    {
                        List<Filter<ReportGridColumn>> filters = null;
                        switch (columns[i])
                        {
                            case ReportGridColumn.FileFormat:
                                var helper = new EnumerationFilterHelper<ReportFileFormat>(userLanguage);
                                filters = helper.CreateEnumFilters(ReportGridColumn.FileFormat, values[i]);
                                break;
                            default:
                                // enumFilters collects these plain filters across all entries for
                                // the shared group.
                                enumFilters.Add(CreateSimpleFilter(columns[i], conditions[i], values[i]));
                                break;
                        }
                        if (filters != null)
                        {
                            criteria.Add(new FilterConstraint<ReportGridColumn>
                            {
                                MatchAllCriteria = false,
                                Filters = filters
                            });
                        }
                    }
                }
            }
            // The shared group is added only if it has filters, so a search using only All or
            // FileFormat entries yields no matchAllCriteria group.
            if (enumFilters.Count > 0)
            {
                criteria.Add(new FilterConstraint<ReportGridColumn>
                {
                    Filters = enumFilters,
                    MatchAllCriteria = matchAllCriteria
                });
            }
            return criteria;
        }

        /// <summary>
        /// Copies the three inputs into a Filter without checking them.
        /// </summary>
        internal static Filter<ReportGridColumn> CreateSimpleFilter(ReportGridColumn column, Condition condition, string value)
        {
            return new Filter<ReportGridColumn>
            {
                Property = column,
                Condition = condition,
                Value = value
            };
        }
        #endregion

        #region Sql helper

        /// <summary>
        /// Restricts the column to the enum values whose localized names match the typed text. When
        /// no name matches, the expression matches no rows.
        /// </summary>
        private static void AppendInRangeExpression<T>(StringBuilder query, string columnName, string value, ILanguageLocalizer localizer) where T : struct, IConvertible
        {
            var validValues = new EnumerationFilterHelper<T>(localizer).GetSearchValues(value);
            AppendEnum(query, columnName, validValues);
        }

        private static void AppendLikeExpression(StringBuilder query, string columnName)
        {
            // The leading space lets the fragment follow 'OR ' or open the WHERE text. The value
            // is never inlined, only the @searchValue parameter.
            query.Append(" " + columnName + " LIKE @searchValue");
        }

        private static void AppendOrderBy<T>(StringBuilder query, string column, IDictionary<T, int> order)
        {
            // Produces ' CASE col WHEN 'v' THEN p ... ELSE col END', where each map key's integer
            // value v maps to its position p, and values absent from the map sort by their stored
            // number.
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
        /// Writes "column IN (a ,b )" by trimming the last comma. An empty list writes
        /// "column IN (NULL)", which matches no rows.
        /// </summary>
        private static void AppendEnum(StringBuilder result, string columnName, List<int> values)
        {
            result.Append(columnName + " IN (");
            foreach (var order in values)
            {
                result.Append($"{order} ,");
            }
            // Trimming only after values have been written keeps the opening parenthesis intact
            // when the list is empty.
            if (values.Count > 0)
                result.Length = result.Length - 1;
            else
                result.Append("NULL");
            // The trailing space separates the list from a following ' OR '.
            result.Append(") ");

        }

        #endregion
    }

}
