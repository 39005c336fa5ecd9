/*
 * Supplies the Firebird form of the report and report-template SQL texts that the base
 * QueryProvider declares, so code written against QueryProvider can run the same operation on
 * Firebird by using this subclass. Most members return a prepared string from QueriesFirebird. The
 * by-id template selects and the device and view lookups are written inline with double-quoted
 * identifiers, and two members reuse the shared Queries strings. The four parameterised members
 * pass the request, language and any where expression straight to QueriesFirebird builders.
 * CreateTableFieldValue qualifies a column in Firebird quoting for use inside built SQL.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Reports.Query
{
    /// <summary>
    /// Implements IFirebirdQueryProviderType alongside QueryProvider, the Firebird counterpart of
    /// the IMsSqlQueryProviderType that MsSqlQueryProvider carries.
    /// </summary>
    internal sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Query

        internal override string AddTemplate => QueriesFirebird.AddTemplate;

        internal override string DeleteTargets => QueriesFirebird.DeleteTargets;

        internal override string DeleteTemplates => QueriesFirebird.DeleteTemplates;

        internal override string EnableTemplates => QueriesFirebird.EnableTemplates;

        internal override string SelectReportTemplateById => @"SELECT
                 ""template_id""
                ,""template_name""
                ,""report_name""
                ,""template_type""
                ,""file_format""
                ,""source_type""
                ,""report_frequency""
                ,""schedule_settings""
                ,""range_type""
                ,""end_date_time""
                ,""start_date_time""
                ,""start_days_before""
                ,""selected_days""
                ,""day_start_time""
                ,""day_end_time""
            FROM ""ReportTemplates""
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Yields one device_id row per device linked to the template, and an id with no links
        /// gives an empty result rather than an error.
        /// </summary>
        internal override string SelectReportTemplateDevices => @"SELECT ""device_id""
            FROM ""ReportTemplateDevices""
            WHERE ""template_id"" = @templateId";

        internal override string SelectReportTemplateProperties => QueriesFirebird.SelectReportTemplateProperties;

        /// <summary>
        /// Same shape as the device lookup: one view_id row per linked view, empty for an id with
        /// no views.
        /// </summary>
        internal override string SelectReportTemplateViews => @"SELECT ""view_id""
            FROM ""ReportTemplateViews""
            WHERE ""template_id"" = @templateId";

        internal override string SelectTemplatesTasks => QueriesFirebird.SelectTemplatesTasks;

        internal override string SelectTemplatesTasksWithNullableTaskId => QueriesFirebird.SelectTemplatesTasksWithNullableTaskId;

        internal override string SelectTemplateTask => QueriesFirebird.SelectTemplateTask;

        internal override string UpdateTemplate => QueriesFirebird.UpdateTemplate;

        internal override string UpdateTemplateStatus => QueriesFirebird.UpdateTemplateStatus;

        internal override string InsertTemplateDevicesQuery => QueriesFirebird.InsertTemplateDevicesQuery;

        internal override string InsertTemplateViewsQuery => QueriesFirebird.InsertTemplateViewsQuery;

        internal override string UpdateResubmitTemplate => QueriesFirebird.UpdateResubmitTemplate;

        internal override string GetCountersReportTemplate => QueriesFirebird.GetCountersReportTemplate;

        /// <summary>
        /// A different read of the same table than SelectReportTemplateById: it drops the
        /// schedule-window columns and adds latest_status, the last and next report dates,
        /// last_update and the create_by and update_by audit columns. The thirteen columns match
        /// the MS SQL text in name and order.
        /// </summary>
        internal override string SelectReportTemplateDetailsById => @"SELECT
                 ""template_id""
                ,""report_name""
                ,""file_format""
                ,""latest_status""
                ,""source_type""
                ,""report_frequency""
                ,""schedule_settings""
                ,""last_report_date""
                ,""next_report_date""
                ,""last_update""
                ,""create_by""
                ,""update_by""
                ,""range_type""
            FROM ""ReportTemplates""
            WHERE ""template_id"" = @templateId";

        internal override string GetCountersReportTimeJoin => QueriesFirebird.GetCountersReportTimeJoin;

        internal override string GetCountersReportLastDateJoin => QueriesFirebird.GetCountersReportLastDateJoin;

        internal override string GetDevicePropertiesReportTemplate => QueriesFirebird.GetDevicePropertiesReportTemplate;

        internal override string GetTonersReportTimeJoin => QueriesFirebird.GetTonersReportTimeJoin;

        internal override string GetTonersReportLastDateJoin => QueriesFirebird.GetTonersReportLastDateJoin;

        internal override string GetErrorTotalsReportTemplate => QueriesFirebird.GetErrorTotalsReportTemplate;

        internal override string GetErrorTotalsReportLastDateCondition => QueriesFirebird.GetErrorTotalsReportLastDateCondition;

        internal override string GetTonerReportTemplate => QueriesFirebird.GetTonerReportTemplate;

        internal override string GetTonerPredictionReportLastDateCondition => QueriesFirebird.GetTonerPredictionReportLastDateCondition;

        internal override string GetDeviceAlerts => QueriesFirebird.GetDeviceAlerts;

        internal override string SelectTemplateEmailRecipients => QueriesFirebird.SelectTemplateEmailRecipients;

        internal override string InsertTemplateEmailRecipient => QueriesFirebird.InsertTemplateEmailRecipient;

        internal override string GetReports => QueriesFirebird.GetReports;

        internal override string GetReportDetails => QueriesFirebird.GetReportDetails;

        internal override string ChangeReportPriority => QueriesFirebird.ChangeReportPriority;

        internal override string AddReportDetails => QueriesFirebird.AddReportDetails;

        /// <summary>
        /// Maps to QueriesFirebird.DeleteReport, in the singular, while the MS SQL provider returns
        /// Queries.DeleteReports.
        /// </summary>
        internal override string DeleteReports => QueriesFirebird.DeleteReport;

        internal override string DeleteTemplateEmailRecipients => QueriesFirebird.DeleteTemplateEmailRecipients;

        internal override string SelectEnabledScheduledReportStatus => QueriesFirebird.SelectEnabledScheduledReportStatus;

        internal override string UpdateReportTemplateName => QueriesFirebird.UpdateReportTemplateName;

        /// <summary>
        /// This member and SelectReportsCount come from the shared Queries class, the same strings
        /// the MS SQL provider returns, so editing them there also changes the SQL sent to
        /// Firebird.
        /// </summary>
        internal override string SelectAllReportTemplates => Queries.SelectAllReportTemplates;

        internal override string SelectReportsCount => Queries.SelectReportsCount;

        internal override string SelectTemplateNames => QueriesFirebird.SelectTemplateNames;

        internal override string SelectReportDeviceInfo => QueriesFirebird.SelectReportDeviceInfo;

        internal override string SelectDeviceColorCapability => QueriesFirebird.SelectDeviceColorCapability;

        /// <summary>
        /// The request and lang reach QueriesFirebird unchanged, so all use of them when building
        /// the template list happens in that builder.
        /// </summary>
        internal override string SelectReportTemplates(OBROVIK.Utility.DomainModel.Reports.Templates.GetReportTemplatesRequest request, string lang)
        {
            return QueriesFirebird.SelectReportTemplates(request, lang);
        }

        internal override string SelectTemplatesCount(OBROVIK.Utility.DomainModel.Reports.Templates.GetReportTemplatesRequest request, string lang)
        {
            return QueriesFirebird.SelectTemplatesCount(request, lang);
        }

        /// <summary>
        /// whereExpression arrives as already-built SQL text and is handed on with the request, and
        /// nothing is added to it here.
        /// </summary>
        internal override string SelectReports(OBROVIK.Utility.DomainModel.Reports.GetReportRequest request, string whereExpression, string lang)
        {
            return QueriesFirebird.SelectReports(request, whereExpression, lang);
        }

        /// <summary>
        /// Takes the same three arguments as SelectReports, so a list and its count can be built
        /// from one request and one where expression.
        /// </summary>
        internal override string SelectReportCount(OBROVIK.Utility.DomainModel.Reports.GetReportRequest request, string whereExpression, string lang)
        {
            return QueriesFirebird.SelectReportCount(request, whereExpression, lang);
        }

        #endregion


        #region Utilities

        /// <summary>
        /// Only fieldName is double-quoted and tableName is left bare. For example, ("r",
        /// "report_name") gives r."report_name". Firebird folds the bare table name or alias to
        /// upper case while the field keeps its exact lower-case spelling, so tableName must be an
        /// alias or name that resolves without quoting.
        /// </summary>
        internal override string CreateTableFieldValue(string tableName, string fieldName)
        {
            return $@"{tableName}.""{fieldName}""";
        }

        #endregion

    }
}
