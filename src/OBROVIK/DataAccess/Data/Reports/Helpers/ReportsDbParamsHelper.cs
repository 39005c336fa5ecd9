/*
 * Builds the database parameter sets and SQL filter text used for report templates and generated
 * reports. Each method takes an IDbController, asks it to create named parameters, and returns
 * them as an array, a list, a lazy sequence or a list-parameter object for the caller to attach to
 * its query. Template add and update share one common block of parameters and then append their
 * own keys, users and timestamps. Report grid searches go through CreateReportSearchParams. It
 * turns filter constraints into a parenthesised WHERE fragment with numbered searchFilter
 * parameters, maps grid columns through ReportColumnConverter, and picks Firebird or SQL Server
 * syntax from the controller type. The fragment and the returned parameters belong together, since
 * the fragment refers to the parameters by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using OBROVIK.DataAccess.Data.Reports.Converters;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.DataAccess.Data.Reports.Helpers
{
    /// <summary>
    /// Holds only static builders and keeps no state between calls, so each call asks the
    /// controller for fresh parameter objects.
    /// </summary>
    internal class ReportsDbParamsHelper : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] CreateTemplateIdParams(IDbController dbController, int templateId)
        {
            // A single-parameter array for statements keyed only by template id.
            return new[]
            {
                dbController.CreateParameter("templateId", templateId),
            };
        }

        /// <summary>
        /// Stamps last_report_date with the current UTC time along with the new status.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateStatusUpdateParams(
            IDbController dbController,
            int templateId,
            GenerationStatus status)
        {
            // The timestamp is taken when this method runs, so building the parameters early and
            // executing later records the earlier time.
            return new[]
            {
                dbController.CreateParameter("templateId", templateId),
                dbController.CreateParameter("latestStatus", status),
                dbController.CreateParameter("last_report_date", DateTime.UtcNow),
            };
        }

        /// <summary>
        /// A non-blank value becomes a %value% contains pattern; a blank value is passed through
        /// unchanged.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateSearchParams(IDbController dbController, string searchValue)
        {
            // Whitespace-only input counts as blank, so it is sent as is rather than wrapped in
            // percent signs. The value is not lower-cased, so "Daily" becomes "%Daily%".
            if (!string.IsNullOrWhiteSpace(searchValue))
            {
                searchValue = "%" + searchValue + "%";
            }

            return new[]
            {
                dbController.CreateParameter("searchValue", searchValue),
            };
        }

        internal static IDbDataParameter[] CreateTemplateAddParams(
            IDbController dbController,
            ReportTemplateDbModel reportTemplate)
        {
            // Starts from the shared template block, then adds the fields that only an insert
            // sets: creator, enabled flag and initial status.
            var parameters = CreateGeneralTemplateParameters(dbController, reportTemplate);

            parameters.Add(dbController.CreateParameter("createBy", reportTemplate.CreateBy));
            parameters.Add(dbController.CreateParameter("isEnabled", reportTemplate.IsEnabled));
            parameters.Add(dbController.CreateParameter(
                "latestStatus",
                reportTemplate.LatestStatus));

            return parameters.ToArray();
        }

        internal static IDbDataParameter[] CreateTemplateUpdateParams(
            IDbController dbController,
            ReportTemplateDbModel reportTemplate)
        {
            // Uses the same shared block as add, but update appends the row key and editor instead
            // of creator, enabled flag and status, so those columns are not in this parameter set.
            var parameters = CreateGeneralTemplateParameters(dbController, reportTemplate);

            parameters.Add(dbController.CreateParameter("templateId", reportTemplate.Id));
            parameters.Add(dbController.CreateParameter("updateBy", reportTemplate.UpdateBy));
            // lastUpdate is always the current UTC time, not a value taken from the model.
            parameters.Add(dbController.CreateParameter("lastUpdate", DateTime.UtcNow));

            return parameters.ToArray();
        }

        internal static IDbDataParameter[] CreateTemplateResubmitUpdateParams(IDbController dbController,
            ReportTemplateDbModel reportTemplate)
        {
            // Only the id, task and next run date are sent. NextReportDate holds milliseconds and
            // is converted to a DateTime, while a missing value stays a typed null DateTime? so
            // the parameter still has a nullable date type.
            return new[]
            {
                dbController.CreateParameter("templateId", reportTemplate.Id),
                dbController.CreateParameter("taskId", reportTemplate.TaskId),
                dbController.CreateParameter("nextReportDate", reportTemplate.NextReportDate.HasValue
                    ? DateTimeUtil.MilliSecToDateTime(reportTemplate.NextReportDate.Value)
                    : (DateTime?)null)
            };
        }

        /// <summary>
        /// Iterator method: nothing is created until the result is enumerated, and each enumeration
        /// calls CreateParameter and CreateParameters again. String targets are bound under the
        /// deviceId name.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateInsertTemplateTargetsParams(
            IDbController controller,
            int templateId,
            string[] targets)
        {
            // templateId is yielded first, ahead of the per-target parameters from
            // CreateParameters.
            yield return controller.CreateParameter("templateId", templateId);

            foreach (var parameter in controller.CreateParameters("deviceId", targets))
            {
                yield return parameter;
            }
        }

        /// <summary>
        /// Overload for integer targets, bound under viewId instead of deviceId, with the same
        /// lazy, templateId-first order.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateInsertTemplateTargetsParams(
            IDbController controller,
            int templateId,
            int[] targets)
        {
            yield return controller.CreateParameter("templateId", templateId);

            foreach (var parameter in controller.CreateParameters("viewId", targets))
            {
                yield return parameter;
            }
        }

        internal static IEnumerable<IDbDataParameter> CreateTemplateEnableParams(
            IDbController dbController,
            bool isEnable)
        {
            // The flag is sent as 1 or 0 rather than as a bool. No template id is included in this
            // set.
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("isEnable", isEnable ? 1 : 0),
            };
        }

        internal static IDbDataParameterForList CreateTemplatesParams(
            IDbController dbController,
            string[] templateIds,
            string query)
        {
            // Passes null for extra parameters, whereas CreateDevicesParams always passes an
            // array, possibly an empty one.
            return CreateListParams(
                dbController,
                templateIds,
                "@templateIds",
                query,
                null);
        }

        internal static IDbDataParameterForList CreateDevicesParams(
            IDbController dbController,
            string[] deviceIds,
            string query,
            DateTime? startTime,
            DateTime? endTime)
        {
            // The date range parameters are built first and handed to CreateListParams together
            // with the device id list.
            return CreateListParams(
                dbController,
                deviceIds,
                "@deviceIds",
                query,
                CreateReportRangeParameters(dbController, startTime, endTime));
        }

        internal static IDbDataParameter[] CreateReportRangeParameters(
            IDbController dbController,
            DateTime? startTime,
            DateTime? endTime)
        {
            // Each bound is added only when present, so the array holds zero, one or two
            // parameters. For example, startTime set and endTime null yields only startTime.
            var parameters = new List<IDbDataParameter>();

            if (startTime != null)
            {
                parameters.Add(dbController.CreateParameter("startTime", startTime));
            }

            if (endTime != null)
            {
                parameters.Add(dbController.CreateParameter("endTime", endTime));
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Shared by add and update. RangeParameters is read without a null check for EndDateTime
        /// and StartDateTime, so it must be non-null even though later entries use ?.
        /// </summary>
        private static List<IDbDataParameter> CreateGeneralTemplateParameters(
            IDbController dbController,
            ReportTemplateDbModel reportTemplate)
        {
            // Enum fields are cast to int so the columns receive numeric values, and
            // ReportScheduleSettings goes in as a JSON string. The parameter names here, including
            // scheduleSetings, must match the names used in the query text.
            var parameters = new List<IDbDataParameter>
            {
                dbController.CreateParameter("templateName", reportTemplate.TemplateName),
                dbController.CreateParameter("reportName", reportTemplate.ReportName),
                dbController.CreateParameter(
                    "templateType",
                    (int)reportTemplate.ReportTemplateType),
                dbController.CreateParameter("fileFormat", (int)reportTemplate.FileFormat),
                dbController.CreateParameter("sourceType", (int)reportTemplate.SourceType),
                dbController.CreateParameter(
                    "reportFrequency",
                    reportTemplate.ReportFrequency),
                dbController.CreateParameter(
                    "scheduleSetings",
                    JsonHelpers.Serialize(reportTemplate.ReportScheduleSettings)),
                dbController.CreateParameter("taskId", reportTemplate.TaskId),
                dbController.CreateParameter(
                    "nextReportDate",
                    reportTemplate.NextReportDate.HasValue
                        ? DateTimeUtil.MilliSecToDateTime(reportTemplate.NextReportDate.Value)
                        : (DateTime?)null),
                dbController.CreateParameter("rangeType", reportTemplate.RangeType),
                dbController.CreateParameter("endDateTime", reportTemplate.RangeParameters.EndDateTime),
                dbController.CreateParameter("startDateTime", reportTemplate.RangeParameters.StartDateTime),
                dbController.CreateParameter("startDaysBefore", reportTemplate.RangeParameters?.StartDaysBefore),
                dbController.CreateParameter("selectedDays", reportTemplate.RangeParameters?.DaysParameters?.SelectedDays),
                dbController.CreateParameter("dayStartTime", reportTemplate.RangeParameters?.DaysParameters?.DayStartTime),
                dbController.CreateParameter("dayEndTime", reportTemplate.RangeParameters?.DaysParameters?.DayEndTime),
            };

            return parameters;
        }

        internal static IDbDataParameter[] CreateReportAddParams(IDbController dbController, ReportDetails report)
        {
            // Parameter names come from the ReportTableColumn constants, so they follow the column
            // names. SourceData is dereferenced for count and type, so it must be non-null.
            // Details is stored as serialized JSON.
            return new List<IDbDataParameter>
            {
                    dbController.CreateParameter(ReportTableColumn.ReportId, report.Id),
                    dbController.CreateParameter(ReportTableColumn.ReportName, report.Name),
                    dbController.CreateParameter(ReportTableColumn.ReportTemplateId, report.TemplateId),
                    dbController.CreateParameter(ReportTableColumn.ReportTemplateName, report.TemplateName),
                    dbController.CreateParameter(ReportTableColumn.PriorityFlag, report.PriorityFlag),
                    dbController.CreateParameter(ReportTableColumn.FileSize, report.FileSize),
                    dbController.CreateParameter(ReportTableColumn.FileFormat, report.FileFormat),
                    dbController.CreateParameter(ReportTableColumn.GeneratedDate, report.GeneratedDateTime),
                    dbController.CreateParameter(ReportTableColumn.CreatorUserId, report.CreatorUserId),
                    dbController.CreateParameter(ReportTableColumn.UniqueFileIdentifier, report.UniqueFileIdentifier),
                    dbController.CreateParameter(ReportTableColumn.Result, report.Result),
                    dbController.CreateParameter(ReportTableColumn.SourceCount, report.SourceData.SourceCount),
                    dbController.CreateParameter(ReportTableColumn.SourceType, report.SourceData.SourceType),
                    dbController.CreateParameter(ReportTableColumn.JsonDetails, JsonHelpers.Serialize(report.Details)),
            }.ToArray();
        }

        internal static IDbDataParameter[] CreateReportNameParameter(
            IDbController dbController,
            int templateId,
            string name,
            string templateName)
        {
            // Lookup parameters made of template id, report name and template name, named after
            // their table columns.
            var parameters = new List<IDbDataParameter>
            {
                dbController.CreateParameter(ReportTableColumn.ReportTemplateId, templateId),
                dbController.CreateParameter(ReportTableColumn.ReportName, name),
                dbController.CreateParameter(ReportTableColumn.ReportTemplateName, templateName),
            };

            return parameters.ToArray();
        }

        /// <summary>
        /// Builds a parenthesised WHERE fragment: filters inside a constraint are joined by that
        /// constraint's MatchAllCriteria, and constraints are joined by matchAllCriteria. Empty or
        /// null input returns no parameters and an empty whereQuery.
        /// </summary>
        internal static IDbDataParameter[] CreateReportSearchParams(
            IDbController dbController,
            IEnumerable<FilterConstraint<ReportGridColumn>> searchConstraints,
            bool matchAllCriteria,
            string locale,
            out string whereQuery)
        {
            // Assigned before any early return because an out parameter must be set on every path.
            whereQuery = string.Empty;

            // The controller's concrete type picks the SQL dialect for the FileFormat and
            // SourceCount cases. Any other controller type gets SQL Server syntax.
            bool isFirebirdDb = dbController is FirebirdDbController;
            var parameters = new List<IDbDataParameter>();

            // Any() enumerates the input once here, and the foreach enumerates it again.
            if (searchConstraints == null || !searchConstraints.Any())
            {
                return parameters.ToArray();
            }

            var queryBuilder = new StringBuilder();
            // The outer joiner links constraint groups. Like every fragment, it ends in a space.
            var orAndString = matchAllCriteria ? "AND " : "OR ";
            // Shared by all constraints, so names run searchFilter0, searchFilter1 and so on
            // across the whole fragment, not per group.
            int parameterIterator = 0;
            foreach (var constraint in searchConstraints)
            {
                var subQueryBuilder = new StringBuilder();
                var subConstraintsOrAndQueryPart = constraint.MatchAllCriteria ? "AND " : "OR ";
                foreach (var filter in constraint.Filters)
                {
                    // Blank values are skipped so they never become match-all patterns.
                    if (string.IsNullOrEmpty(filter.Value))
                    {
                        continue;
                    }

                    // Properties with no mapping fall back to the converter's default column
                    // rather than failing.
                    var contraintColumnName = ReportColumnConverter.Instance.GetValue(filter.Property);

                    // An empty mapped name means there is no column to search, so the filter is
                    // dropped along with its value.
                    if (string.Empty.Equals(contraintColumnName))
                    {
                        continue;
                    }

                    switch (filter.Property)
                    {
                        // Format search is a raw substring test. The value is neither lower-cased
                        // nor wrapped, and filter.Condition is ignored, so "pd" matches any format
                        // whose text contains "pd".
                        case ReportGridColumn.FileFormat:
                            if (isFirebirdDb)
                            {
                                subQueryBuilder.Append($"POSITION(@searchFilter{parameterIterator} IN CAST( \"{contraintColumnName}\" AS VARCHAR(100))) > 0 ");
                            }
                            else
                            {
                                subQueryBuilder.Append($"CHARINDEX(@searchFilter{parameterIterator}, CONVERT(NVARCHAR(MAX), {contraintColumnName}, 22)) > 0 ");
                            }
                            // Each filter gets its own numbered parameter, so parameterIterator
                            // must advance after every appended parameter to keep names unique.
                            parameters.Add(dbController.CreateParameter($"searchFilter{parameterIterator}", filter.Value));
                            ++parameterIterator;
                            break;
                        case ReportGridColumn.FileSize:
                            // A value that starts with a space is left whole, since the trim below
                            // needs the space index to be above zero.
                            string filterValue = filter.Value;
                            // Keeps only the number part of input such as "12.50 KB" so it can
                            // match the size rendered as kilobytes below.
                            if (filterValue.IndexOf(' ') > 0)
                            {
                                filterValue = filterValue.Substring(0, filterValue.IndexOf(' '));
                            }

                            // The size is shown as bytes divided by 1024 with two decimals, so
                            // 2048 bytes matches "2.00"; a NULL size reads as "0.00".
                            subQueryBuilder.Append($"CASE WHEN \"{contraintColumnName}\" IS NULL THEN '0.00' ELSE CAST(CAST((CAST(\"{contraintColumnName}\" AS FLOAT) / 1024) AS NUMERIC (10,2)) AS VARCHAR(100)) END LIKE @searchFilter{parameterIterator} ");
                            // Continuing the example, "12.50 KB" with a contains condition becomes
                            // the pattern "%12.50%".
                            parameters.Add(dbController.CreateParameter($"searchFilter{parameterIterator}",
                                BuildAndGetFilterValue(filterValue, filter.Condition)));
                            ++parameterIterator;
                            break;
                        case ReportGridColumn.SourceCount:
                            // The localizer is resolved from the IoC container for the caller's
                            // locale each time a SourceCount filter is handled.
                            var localizer = IoC.Instance().Get<ILocalizer>().Get(locale);
                            // Localised labels are placed straight into the SQL text, so single
                            // quotes are doubled to keep the literal closed.
                            var deviceLabel = localizer.Localize("LBL_REPORTS_DEVICE")?.Replace("'", "''");
                            var viewLabel = localizer.Localize("LBL_REPORTS_VIEW")?.Replace("'", "''");
                            if (isFirebirdDb)
                            {
                                // Matches text like "3 <device label>" for source_type 1 or "3
                                // <view label>" for source_type 2; Firebird concatenates with ||
                                // and SQL Server with +.
                                subQueryBuilder.Append($"((LOWER((CAST(\"{contraintColumnName}\" AS VARCHAR(100))) || ' {deviceLabel}') LIKE @searchFilter{parameterIterator} AND \"source_type\"=1) OR (LOWER((CAST(\"{contraintColumnName}\" AS VARCHAR(100))) || ' {viewLabel}') LIKE @searchFilter{parameterIterator} AND \"source_type\"=2)) ");
                            }
                            else
                            {
                                subQueryBuilder.Append($"((LOWER((CAST(\"{contraintColumnName}\" AS VARCHAR)) + ' {deviceLabel}') LIKE @searchFilter{parameterIterator} AND \"source_type\"=1) OR (LOWER((CAST(\"{contraintColumnName}\" AS VARCHAR)) + ' {viewLabel}') LIKE @searchFilter{parameterIterator} AND \"source_type\"=2)) ");
                            }
                            // Both OR branches use the same placeholder, so one parameter serves
                            // both. The concatenated text is lower-cased and so is the pattern, so
                            // the match ignores case.
                            parameters.Add(dbController.CreateParameter($"searchFilter{parameterIterator}", BuildAndGetFilterValue(filter.Value, filter.Condition)));
                            ++parameterIterator;
                            break;
                        // Reads the result column directly rather than the converted name. Only 2
                        // and 3 have text, and any other value gives NULL, which never satisfies
                        // LIKE, so those rows are excluded. The literals are lower-case to match
                        // the lowered pattern.
                        case ReportGridColumn.Results:
                            subQueryBuilder.Append($"CASE \"result\" WHEN 2 THEN 'successful' WHEN 3 THEN 'failed' END LIKE @searchFilter{parameterIterator} ");
                            parameters.Add(dbController.CreateParameter($"searchFilter{parameterIterator}", BuildAndGetFilterValue(filter.Value, filter.Condition)));
                            ++parameterIterator;
                            break;
                        default:
                            // The column is cast to text and lower-cased, and the pattern is
                            // lower-cased too, so "Weekly" with Equals matches a stored "weekly".
                            subQueryBuilder.Append($"LOWER(CAST(\"{contraintColumnName}\" AS VARCHAR(100))) LIKE @searchFilter{parameterIterator} ");
                            parameters.Add(dbController.CreateParameter($"searchFilter{parameterIterator}", BuildAndGetFilterValue(filter.Value, filter.Condition)));
                            ++parameterIterator;
                            break;
                    }

                    // Every handled filter ends with the group joiner, and the trim after the loop
                    // removes it from the last one.
                    subQueryBuilder.Append(subConstraintsOrAndQueryPart);
                }

                // For example, a group with MatchAllCriteria true and two filters holds "X0 AND X1
                // AND " before the trim and "X0 AND X1" after. It is then appended as "(X0 AND X1)
                // " followed by the outer joiner.
                if (subQueryBuilder.Length > 0)
                {
                    // Removes the trailing joiner plus one character of the space before it; a
                    // group with no usable filters adds nothing.
                    subQueryBuilder.Length -= subConstraintsOrAndQueryPart.Length + 1;
                    queryBuilder.Append($"({subQueryBuilder}) {orAndString}");
                }
            }

            // Continuing the example with matchAllCriteria false and one group, "(X0 AND X1) OR "
            // trims to "(X0 AND X1)", and whereQuery becomes "((X0 AND X1))".
            if (queryBuilder.Length > 0)
            {
                // Removes the trailing outer joiner in the same way; whereQuery stays empty when
                // every filter was skipped.
                queryBuilder.Length -= orAndString.Length + 1;
                whereQuery = $"({queryBuilder})";
            }

            // Parameters come back in the order their placeholders were numbered, and the caller
            // must attach all of them together with whereQuery.
            return parameters.ToArray();
        }

        internal static IDbDataParameterForList CreateGetTemplateNames(
            IDbController controller,
            IEnumerable<int> templateIds,
            string query)
        {
            // Boxes each int into an object array for CreateListParams. templateIds must not be
            // null, because Select is called on it directly.
            return CreateListParams(
                controller,
                templateIds.Select(id => (object)id).ToArray(),
                "@templateIds",
                query,
                null);
        }

        /// <summary>
        /// Equals compares against the lower-cased value exactly; any other condition wraps it as
        /// %value% for a contains match. The non-Equals branch requires a non-null value, which the
        /// caller's blank check ensures.
        /// </summary>
        private static string BuildAndGetFilterValue(string searchValue, Condition condition)
        {
            // For example, "PDF" with Equals gives "pdf", and with any other condition gives
            // "%pdf%". Equals on a null value returns null.
            return condition == Condition.Equals
                ? searchValue?.ToLower()
                : "%" + searchValue.ToLower() + "%";
        }
    }
}
