/*
 * Fills date-range placeholders in a report query template. For each condition setting, a
 * "{{Name}}" marker is replaced with comparisons of that setting's table field against @startTime
 * and @endTime, using whichever bounds are set. The caller must bind those two parameter names.
 */
using OBROVIK.DataAccess.Data.Reports.Query;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using System;
using System.Text;

namespace OBROVIK.DataAccess.Data.Reports.Helpers
{
    internal static class ReportQueryConditionsHelper
    {
        private static string andCondition = " AND {0}";
        private static string startTimeParameter = "startTime";
        private static string endTimeParameter = "endTime";

        internal static string ConvertStringQuery(
            QueryProvider provider,
            ReportQuerySettings querySettings,
            string query,
            string latestQuery)
        {
            // With neither bound set, latestQuery is returned and query is not touched, so its
            // placeholders are left unreplaced.
            if (!querySettings.StartTime.HasValue && !querySettings.EndTime.HasValue)
            {
                return latestQuery;
            }

            foreach (var querySetting in querySettings.QueryConditionSettings)
            {
                StringBuilder queryConditionBuilder = new StringBuilder();
                queryConditionBuilder.Append(CreateDateCondition(
                    provider,
                    querySettings.StartTime,
                    ">=",
                    startTimeParameter,
                    querySetting));
                queryConditionBuilder.Append(CreateDateCondition(
                    provider,
                    querySettings.EndTime,
                    "<=",
                    endTimeParameter,
                    querySetting));

                var queryCondition = queryConditionBuilder.ToString();

                // The braces are passed as format arguments, not escapes, so the marker stays
                // doubled. For a name of ReportDate, every "{{ReportDate}}" becomes, with only
                // StartTime set, " AND <field>>=@startTime".
                query = query.Replace(
                    string.Format(
                        "{0}{1}{2}",
                        "{{",
                        querySetting.ConditionTemplateName,
                        "}}"), queryCondition);
            }

            return query;
        }

        private static string CreateDateCondition(
            QueryProvider provider,
            DateTime? value,
            string operation,
            string parameterName,
            ReportQueryConditionSettings settings)
        {
            // A missing bound adds nothing, so only the other comparison appears.
            if (!value.HasValue)
            {
                return string.Empty;
            }

            StringBuilder queryConditionBuilder = new StringBuilder();
            // The provider formats the table and field into the column reference used on the left
            // of the comparison.
            string fieldNameValue = provider.CreateTableFieldValue(settings.TableName, settings.FieldName);
            // The leading " AND " means the placeholder must follow an existing condition in the
            // template.
            queryConditionBuilder.AppendFormat(andCondition, fieldNameValue);
            queryConditionBuilder.Append(operation);
            queryConditionBuilder.AppendFormat("@{0}", parameterName);

            return queryConditionBuilder.ToString();
        }
    }
}
