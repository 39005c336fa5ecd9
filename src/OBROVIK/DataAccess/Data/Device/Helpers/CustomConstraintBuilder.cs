/*
 * Builds SQL WHERE fragments and their parameters for device-list filters that need more than a
 * plain LIKE: the central administration URL, date columns measured in days from today,
 * certificate enrolment and tags. GetCustomSearchQueryPart writes a fragment whose placeholders
 * are named filterName followed by a running index, and CreateCustomSearchQueryParameters creates
 * the values under names built the same way, so for one filter both must start from the same index
 * value. Each fragment ends with the caller's operation text, which lets SearchHelper chain
 * fragments and trim the last operation.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.DataAccess.Data.System.Helpers;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Device.Helpers
{
    public class CustomConstraintBuilder
    {
        /// <summary>
        /// Properties that SearchHelper routes to this builder instead of its generic LOWER(column)
        /// comparison; LastUpdateDate has branches in both builder methods but is not in this list.
        /// </summary>
        public static ColumnsTypes[] SupportedCustomConstraintColumns = new[]
        {
            ColumnsTypes.CentralAdministrationUrl,
            ColumnsTypes.SoftwareUpgradeDate,
            ColumnsTypes.LastVisit,
            ColumnsTypes.FirstAccessDate,
            ColumnsTypes.LastAccessDate,
            ColumnsTypes.CertificateEnrolled,
            ColumnsTypes.Tags
        };

        /// <summary>
        /// Returns the fragment for one filter and advances index past every placeholder it used; a
        /// property with no case here contributes only the operation yet still consumes one index.
        /// </summary>
        public static string GetCustomSearchQueryPart(Filter<ColumnsTypes> filter, string operation, string filterName, ref int index)
        {
            var sqlQuery = new StringBuilder();

            switch (filter.Property)
            {
                case ColumnsTypes.CentralAdministrationUrl:
                    // Placeholder index holds the device-independent URL set by the parameter
                    // method, so concatenating it with device_id yields each device's own URL;
                    // index then moves on so the search pattern uses the next number.
                    var columnName = String.Format("(CONCAT(@{0}{1}, \"d\".\"device_id\")", filterName, index);
                    index++;

                    switch (filter.Condition)
                    {
                        case Condition.Equal:
                        case Condition.Contains:
                        case Condition.StartsWith:
                        case Condition.EndsWith:
                            // Equal also uses LIKE; its parameter is the raw value, so it matches
                            // exactly unless the value itself holds % or _ wildcards.
                            sqlQuery.Append(String.Format(" {0} LIKE @{1}{2}) AND (registered_to_dordalix = 1) ", columnName, filterName, index));
                            break;
                        case Condition.NotEqual:
                        case Condition.NotContains:
                            // Devices not registered to DORDALIX never match the positive conditions,
                            // so the negative conditions include them explicitly through the
                            // trailing OR.
                            sqlQuery.Append(String.Format(" ({0} IS NULL OR {1} NOT LIKE @{2}{3}) AND (registered_to_dordalix = 1)) OR (registered_to_dordalix = 0))",
                                                                    columnName, columnName, filterName, index));
                            break;
                    }
                    break;
                case ColumnsTypes.SoftwareUpgradeDate:
                case ColumnsTypes.LastVisit:
                case ColumnsTypes.FirstAccessDate:
                case ColumnsTypes.LastAccessDate:
                case ColumnsTypes.LastUpdateDate:
                    // The database column name depends on both the property and the condition.
                    var dbColumnName = ColumnIdToDbNameConverter.MapFilterColumn(filter.Property, filter.Condition);

                    //Enclosing in double quotes is required for the PostgreSQL column search, because PG does not read
                    //column names written in lower-case letters as they are, it writes evrything in lower-case letters. Therefore DB names must be enclosed in double quotes.
                    sqlQuery.Append("\"" + dbColumnName + "\"");

                    switch (filter.Condition)
                    {
                        case Condition.Equal:
                            // Equal becomes a half-open day range, for example "col" >= @f3 AND
                            // "col" < @f4, whose two bounds the parameter method fills with a
                            // midnight and the following midnight.
                            sqlQuery.Append(String.Format(" >= @{0}{1}", filterName, index));
                            index++;
                            sqlQuery.Append(String.Format(" AND \"{0}\" < @{1}{2} ", dbColumnName, filterName, index));
                            break;
                        case Condition.LessThan:
                            sqlQuery.Append(String.Format(" < @{0}{1} ", filterName, index));
                            break;
                        case Condition.GreaterThan:
                            sqlQuery.Append(String.Format(" > @{0}{1} ", filterName, index));
                            break;
                    }
                    break;
                case ColumnsTypes.CertificateEnrolled:
                    // No placeholder is written; a Value of exactly "Enrolled" gives a count
                    // greater than 0, and any other value gives a count equal to 0.
                    sqlQuery.AppendFormat("\"enrolled_certificates_count\" {0} 0 ", filter.Value == "Enrolled" ? ">" : "=");
                    break;
                case ColumnsTypes.Tags:
                    // The helper receives index by value and uses it for its single placeholder;
                    // the increment below moves past it.
                    AppendTagsSearchSqlQueryPart(filter, index, filterName, ref sqlQuery);
                    break;
            }
            // The operation is appended with no separator, so each fragment ends with a space or
            // closing parenthesis before it.
            sqlQuery.Append(operation);
            // In total the URL case and the date Equal case consume two index values and every
            // other case consumes one.
            index++;

            return sqlQuery.ToString();
        }

        /// <summary>
        /// Creates the values for the placeholders written by GetCustomSearchQueryPart, advancing
        /// index the same way for each parameter it adds.
        /// </summary>
        public static IDbDataParameter[] CreateCustomSearchQueryParameters(IDbController dbController, Filter<ColumnsTypes> filter, string filterName, ref int index)
        {
            var parameterList = new List<IDbDataParameter>();

            switch (filter.Property)
            {
                case ColumnsTypes.CentralAdministrationUrl:
                    //We need to use device independent central administration url here, because we should get all the devices which are managed by DORDALIX
                    parameterList.Add(dbController.CreateParameter(String.Format("{0}{1}", filterName, index), DordalixUrlGenerator.GetDeviceIndependentDordalixUrl()));
                    // The second parameter is the search pattern compared against the concatenated
                    // URL.
                    index++;

                    // Wildcards are added from the condition: Contains or NotContains with "abc"
                    // gives "%abc%", StartsWith gives "abc%", EndsWith gives "%abc"; Equal and
                    // NotEqual keep the value as it is.
                    var searchValue = filter.Value;
                    switch (filter.Condition)
                    {
                        case Condition.Contains:
                        case Condition.NotContains:
                            searchValue = "%" + filter.Value + "%";
                            break;
                        case Condition.StartsWith:
                            searchValue = filter.Value + "%";
                            break;
                        case Condition.EndsWith:
                            searchValue = "%" + filter.Value;
                            break;
                    }
                    parameterList.Add(dbController.CreateParameter(String.Format("{0}{1}", filterName, index), searchValue));
                    index++;
                    break;
                case ColumnsTypes.SoftwareUpgradeDate:
                case ColumnsTypes.LastVisit:
                case ColumnsTypes.FirstAccessDate:
                case ColumnsTypes.LastAccessDate:
                case ColumnsTypes.LastUpdateDate:
                    // Value is a day offset from today; a value that does not parse as an integer
                    // adds no date parameter.
                    if (Int32.TryParse(filter.Value, out int days))
                    {
                        var currentDate = DateTime.UtcNow;
                        var today = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, 12, 0, 0); //We generate a time which is always certainly in the current day (DateTime.UtcNow includes also time). 

                        // A negative offset looks back: -7 gives noon a week before today.
                        DateTime daysFromToday = today.AddDays(days);
                        if (days <= 0 && filter.Condition == Condition.LessThan)
                        {
                            //We have a typical device start scenario (the device did not run yet)
                            //That means we should also get devices where the date is blank.
                            daysFromToday = SqlDateTime.MinValue.Value;
                        }
                        else if (filter.Condition == Condition.GreaterThan) 
                        {
                            //C# DateTime counts days 12am = 0am. So adding one day extends "from" search, covering whole current day, avoiding exact hour match exclusion. 
                            daysFromToday = daysFromToday.AddDays(1.0);
                        }

                        if (filter.Condition == Condition.Equal)
                        {
                            if (days <= 0)
                            {
                                //We have a special case for software version filter for the case in which
                                //a range of values does not include all the devices with software version lower or equal to current time.
                                //MinValue is the earliest possible date in SQL Server (1 January 1753)
                                parameterList.Add(dbController.CreateParameter(String.Format("{0}{1}", filterName, index), SqlDateTime.MinValue.Value));
                                index++;
                            }
                            else 
                            {
                                // Truncating to midnight makes the range cover the whole day: with
                                // days = 3 on day D, the bounds are D+3 00:00 and D+4 00:00.
                                daysFromToday = daysFromToday.Date;
                                parameterList.Add(dbController.CreateParameter(String.Format("{0}{1}", filterName, index), daysFromToday));
                                index++;
                            }
                            // The following day
                            parameterList.Add(dbController.CreateParameter(String.Format("{0}{1}", filterName, index), daysFromToday.AddDays(1.0)));
                            // In the days <= 0 branch daysFromToday is not truncated, so this
                            // upper bound is one day after noon of today plus days.
                            index++;
                        }
                        else
                        {
                            // LessThan and GreaterThan use one bound; GreaterThan with days = 5
                            // yields noon of today plus 6 days after the adjustment above.
                            parameterList.Add(dbController.CreateParameter(String.Format("{0}{1}", filterName, index), daysFromToday));
                            index++;
                        }
                    }
                    break;
                case ColumnsTypes.CertificateEnrolled:
                    // One parameter holding 0 is added, consuming one index just as the query part
                    // does, though the query part compares against a literal 0.
                    parameterList.Add(dbController.CreateParameter(String.Format("{0}{1}", filterName, index), 0));
                    index++;
                    break;
                case ColumnsTypes.Tags:
                    // For conditions the tag helper does not handle it returns null, and then no
                    // parameter is added and index is not advanced here.
                    var tagSearchFilter = GetTagSearchParameterValue(filter.Condition, filter.Value);
                    if (tagSearchFilter != null)
                    {
                        parameterList.Add(dbController.CreateParameter(String.Format("{0}{1}", filterName, index), tagSearchFilter));
                        index++;
                    }
                    break;
            }

            return parameterList.ToArray();
        }

        /// <summary>
        /// Builds the LIKE pattern for a tag filter from the lowercased value: "Foo" gives "%foo%"
        /// for Contains, "[\"foo%" for StartsWith, "%foo\"]" for EndsWith and "[\"foo\"]" for
        /// Equal; other conditions return null.
        /// </summary>
        private static string GetTagSearchParameterValue(Condition condition, string value)
        {
            string tagSearchParameterValue = null;
            switch (condition)
            {
                case Condition.Contains:
                case Condition.NotContains:
                    tagSearchParameterValue = "%" + value.ToLower() + "%";
                    break;
                case Condition.StartsWith:
                    // The bracket and quote prefix anchors the pattern to the start of the column
                    // text, and the suffix in EndsWith anchors it to the end.
                    tagSearchParameterValue = "[\"" + value.ToLower() + "%";
                    break;
                case Condition.EndsWith:
                    tagSearchParameterValue = "%" + value.ToLower() + "\"]";
                    break;
                case Condition.Equal:
                // With a null value the null-conditional call makes the pattern an empty quoted
                // entry inside brackets.
                case Condition.NotEqual:
                    // Equal and NotEqual lowercase the value like the other conditions.
                    tagSearchParameterValue = "[\"" + value?.ToLower() + "\"]";
                    break;
            }
            return tagSearchParameterValue;
        }

        /// <summary>
        /// Appends the tag comparison inside parentheses; if the mapped column name is empty
        /// nothing is appended.
        /// </summary>
        private static void AppendTagsSearchSqlQueryPart(Filter<ColumnsTypes> filter, int index, string filterName, ref StringBuilder sqlQuery)
        {
            var dbColumnName = ColumnIdToDbNameConverter.MapFilterColumn(filter.Property, filter.Condition);
            if (dbColumnName != string.Empty)
            {
                // The column is lowercased here and the patterns are lowercased by
                // GetTagSearchParameterValue, so the match ignores case.
                sqlQuery.Append("(LOWER(\"" + dbColumnName + "\")");

                switch (filter.Condition)
                {
                    case Condition.Contains:
                        sqlQuery.Append(String.Format(" LIKE @{0}{1} ", filterName, index));
                        break;
                    case Condition.NotContains:
                        sqlQuery.Append(String.Format(" IS NULL OR LOWER(\"{0}\") NOT LIKE @{1}{2} ", dbColumnName, filterName, index));
                        break;
                    case Condition.Equal:
                        // A blank value also matches rows whose tag column is null.
                        if (string.IsNullOrEmpty(filter.Value))
                        {
                            sqlQuery.Append(" IS NULL OR \"" + dbColumnName + "\" ");
                        }
                        sqlQuery.Append(String.Format(" LIKE @{0}{1} ", filterName, index));
                        break;
                    case Condition.NotEqual:
                        // A blank value in NotEqual requires the column to be non-null besides not
                        // matching the pattern.
                        if (string.IsNullOrEmpty(filter.Value))
                        {
                            sqlQuery.Append(String.Format(" IS NOT NULL AND \"{0}\" NOT LIKE @{1}{2} ", dbColumnName, filterName, index));
                        }
                        else
                        {
                            sqlQuery.Append(String.Format(" IS NULL OR LOWER(\"{0}\") NOT LIKE @{1}{2} ", dbColumnName, filterName, index));
                        }
                        break;
                    case Condition.StartsWith:
                        sqlQuery.Append(String.Format(" LIKE @{0}{1} ", filterName, index));
                        break;
                    case Condition.EndsWith:
                        sqlQuery.Append(String.Format(" LIKE @{0}{1} ", filterName, index));
                        break;
                }
                // Closes the parenthesis opened before LOWER.
                sqlQuery.Append(") ");
            }
        }
    }
}
