/*
 * Turns a tree of search expressions into a parenthesised SQL WHERE text whose placeholders are
 * named searchFilter followed by a running index passed by ref through every call.
 * GenerateSearchQuery joins an expression's own criteria, rendered by CreateFilters, with its
 * rendered sub-expressions using the expression's operation name, recursing depth first, so
 * placeholder numbers follow that order. CreateFilters hands columns in
 * CustomConstraintBuilder.SupportedCustomConstraintColumns to that builder and writes a
 * LOWER(column) comparison for the rest. GetFilterList flattens the tree in the same order,
 * criteria before sub-expressions.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

namespace OBROVIK.DataAccess.Data.Device.Helpers
{
    public static class SearchHelper<T>
    {
        /// <summary>
        /// Returns a new list holding the root's Criterias followed by every nested filter;
        /// the expression itself is not modified.
        /// </summary>
        public static List<Filter<T>> GetFilterList(SearchExpression<T> searchExpression)
        {
            var filterList = new List<Filter<T>>(searchExpression.Criterias);
            foreach (var subExpression in searchExpression.SubExpressions)
            {
                filterList.AddRange(GetFilterList(subExpression));
            }
            return filterList;
        }

        public static string GenerateSearchQuery(SearchExpression<T> searchExpression, ref int queryParameterIndex)
        {
            var whereStringBuilder = new StringBuilder();
            // The enum name is written straight into the SQL, so ExpressionType.Or joins parts
            // with "Or".
            var operation = searchExpression.ExpressionType.ToString();

            if (searchExpression.Criterias.Any())
            {
                // CreateFilters returns the criteria joined by the operation with the last
                // operation already removed.
                var criteriasString = CreateFilters(searchExpression.Criterias, operation, ref queryParameterIndex);

                //+ 1 is a space between words
                whereStringBuilder.Append(criteriasString + " " + operation + " ");
            }

            foreach (var criteria in searchExpression.SubExpressions)
            {
                // An empty sub-expression is skipped so it adds no operation.
                var subExpressionString = GenerateSearchQuery(criteria, ref queryParameterIndex);
                if (string.IsNullOrEmpty(subExpressionString))
                {
                    continue;
                }

                //+ 1 is a space between words
                whereStringBuilder.Append(subExpressionString + " " + operation + " ");
            }

            //Remove the last operation mesage along with a space
            whereStringBuilder.Length = Math.Max(0, whereStringBuilder.Length - (operation.Length + 1));
            // Trimming removes the trailing operation and its space; for example "(a)Or(b) Or (c)
            // Or " becomes "(a)Or(b) Or (c) ", and Math.Max keeps the length at zero when nothing
            // was appended, which returns an empty string.
            if (whereStringBuilder.Length <= 0)
            {
                return string.Empty;
            }

            // The whole expression is wrapped so its operation cannot mix with the parent's
            // operation.
            return string.Format("({0})", whereStringBuilder);
        }

        /// <summary>
        /// Renders each filter followed by the operation, advancing index for every placeholder,
        /// then cuts the final operation off.
        /// </summary>
        private static string CreateFilters(IEnumerable<Filter<T>> filters, string operation, ref int index)
        {
            var sqlQuery = new StringBuilder();
            foreach (var filter in filters)
            {
                string columnName = string.Empty;

                // Only filters of type Filter<SearchColumnTypes> get a column name; for other
                // types columnName stays empty and the filter adds nothing.
                if (filter is Filter<SearchColumnTypes> castedFilter)
                {
                    // The column is mapped before the custom check, but a filter taken by the
                    // custom path does not use it.
                    columnName = ColumnIdToDbNameConverter.MapFilterColumn(castedFilter.Property.GetColumn(), filter.Condition);

                    if (CustomConstraintBuilder.SupportedCustomConstraintColumns.Contains(SearchColumnTypesExtensions.GetColumn(castedFilter.Property)))
                    {
                        var f = new Filter<ColumnsTypes>
                        {
                            Condition = castedFilter.Condition,
                            Property = SearchColumnTypesExtensions.GetColumn(castedFilter.Property),
                            Value = castedFilter.Value
                        };
                        // Passing "searchFilter" keeps custom placeholders in the same numbering
                        // as the generic ones; the builder appends the operation and advances
                        // index itself, so the generic code is skipped.
                        sqlQuery.Append(CustomConstraintBuilder.GetCustomSearchQueryPart(f, operation, "searchFilter", ref index));
                        continue;
                    }
                }

                // A filter whose column maps to an empty name is skipped and uses no index.
                if (columnName != string.Empty)
                {
                    sqlQuery.Append("(LOWER(\"" + columnName + "\")");
                    switch (filter.Condition)
                    {
                        case Condition.Contains:
                            sqlQuery.Append(string.Format(" LIKE @searchFilter{0} ", index));
                            break;
                        case Condition.NotContains:
                            sqlQuery.Append(string.Format(" IS NULL OR LOWER(\"{0}\") NOT LIKE @searchFilter{1} ", columnName, index));
                            break;
                        case Condition.Equal:
                        case Condition.In:
                            // A blank value also matches rows where the column is null.
                            if (string.IsNullOrEmpty(filter.Value))
                            {
                                sqlQuery.Append(" IS NULL OR \"" + columnName + "\" ");
                            }
                            sqlQuery.Append(string.Format(" LIKE @searchFilter{0} ", index));
                            break;
                        case Condition.NotEqual:
                            if (string.IsNullOrEmpty(filter.Value))
                            {
                                sqlQuery.Append(string.Format(" IS NOT NULL AND \"{0}\" NOT LIKE @searchFilter{1} ", columnName, index));
                            }
                            else
                            {
                                sqlQuery.Append(string.Format(" IS NULL OR LOWER(\"{0}\") NOT LIKE @searchFilter{1} ", columnName, index));
                            }
                            break;
                        case Condition.StartsWith:
                            sqlQuery.Append(string.Format(" LIKE @searchFilter{0} ", index));
                            break;
                        case Condition.EndsWith:
                            sqlQuery.Append(string.Format(" LIKE @searchFilter{0} ", index));
                            break;
                        case Condition.Between:
                        case Condition.InRange:
                            // The arguments are evaluated left to right, so with index 4 this
                            // writes @searchFilter4 and @searchFilter5, and the increment after
                            // the switch starts the next filter at 6.
                            sqlQuery.Append(string.Format(" BETWEEN @searchFilter{0} AND @searchFilter{1} ", index, ++index));
                            break;
                        case Condition.LessThan:
                            sqlQuery.Append(string.Format(" < @searchFilter{0} ", index));
                            break;
                        case Condition.GreaterThan:
                            sqlQuery.Append(string.Format(" > @searchFilter{0} ", index));
                            break;
                    }
                    // The operation follows the closing parenthesis directly, as in
                    // "(LOWER(\"name\") LIKE @searchFilter0 )Or".
                    sqlQuery.Append(')').Append(operation);
                    index++;
                }
            }
            // Every filter that was written, custom ones included, ends with the operation, so
            // cutting its length removes exactly the last one.
            sqlQuery.Length -= operation.Length;
            return sqlQuery.ToString();
        }
    }
}
