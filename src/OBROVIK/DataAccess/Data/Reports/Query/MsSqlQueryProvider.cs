/*
 * Supplies the SQL Server form of the report and report-template SQL texts declared by
 * QueryProvider. Most members return a prepared string from the shared Queries class. The by-id
 * template selects and the device and view lookups are written inline with bracket-delimited
 * identifiers. The parameterised members forward the request, language and any where expression to
 * Queries builders. CreateTableFieldValue brackets both parts of a qualified column name.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Reports.Query
{
    /// <summary>
    /// Implements IMsSqlQueryProviderType alongside QueryProvider, the counterpart of the
    /// IFirebirdQueryProviderType on the Firebird provider.
    /// </summary>
    internal sealed class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region Query

        internal override string AddTemplate => Queries.AddTemplate;

        internal override string DeleteTargets => Queries.DeleteTargets;

        internal override string DeleteTemplates => Queries.DeleteTemplates;

        internal override string EnableTemplates => Queries.EnableTemplates;

        internal override string GetDeviceAlerts => Queries.GetDeviceAlerts;

        internal override string SelectReportTemplateById => @"SELECT [template_id]
                ,[template_name]
                ,[report_name]
                ,[template_type]
                ,[file_format]
                ,[source_type]
                ,[report_frequency]
                ,[schedule_settings]
                ,[range_type]
                ,[end_date_time]
                ,[start_date_time]
                ,[start_days_before]
                ,[selected_days]
                ,[day_start_time]
                ,[day_end_time]
        FROM [ReportTemplates]
        WHERE [template_id] = @templateId";

        /// <summary>
        /// Returns one device_id row per device linked to the template, or no rows when the id has
        /// none.
        /// </summary>
        internal override string SelectReportTemplateDevices => @"SELECT [device_id]
            FROM [ReportTemplateDevices]
            WHERE [template_id] = @templateId";

        internal override string SelectReportTemplateProperties => Queries.SelectReportTemplateProperties;

        /// <summary>
        /// Returns one view_id row per linked view, or no rows when the template has none.
        /// </summary>
        internal override string SelectReportTemplateViews => @"SELECT [view_id]
            FROM [ReportTemplateViews]
            WHERE [template_id] = @templateId";

        internal override string SelectTemplatesTasks => Queries.SelectTemplatesTasks;

        internal override string SelectTemplatesTasksWithNullableTaskId => Queries.SelectTemplatesTasksWithNullableTaskId;

        internal override string SelectTemplateTask => Queries.SelectTemplateTask;

        internal override string UpdateTemplate => Queries.UpdateTemplate;

        internal override string UpdateTemplateStatus => Queries.UpdateTemplateStatus;

        internal override string InsertTemplateDevicesQuery => Queries.InsertTemplateDevicesQuery;

        /// <summary>
        /// Reads the status, report-date and audit columns instead of the schedule-window ones. The
        /// thirteen columns match the Firebird details query in name and order.
        /// </summary>
        internal override string SelectReportTemplateDetailsById => @"SELECT [template_id]
                ,[report_name]
                ,[file_format]
                ,[latest_status]
                ,[source_type]
                ,[report_frequency]
                ,[schedule_settings]
                ,[last_report_date]
                ,[next_report_date]
                ,[last_update]
                ,[create_by]
                ,[update_by]
                ,[range_type]
        FROM [ReportTemplates]
        WHERE [template_id] = @templateId";

        internal override string UpdateResubmitTemplate => Queries.UpdateResubmitTemplate;

        internal override string GetCountersReportTemplate => Queries.GetCountersReportTemplate;

        internal override string GetCountersReportTimeJoin => Queries.GetCountersReportTimeJoin;

        internal override string GetCountersReportLastDateJoin => Queries.GetCountersReportLastDateJoin;

        internal override string GetDevicePropertiesReportTemplate => Queries.GetDevicePropertiesReportTemplate;

        internal override string GetTonersReportTimeJoin => Queries.GetTonersReportTimeJoin;

        internal override string GetTonersReportLastDateJoin => Queries.GetTonersReportLastDateJoin;

        internal override string GetErrorTotalsReportTemplate => Queries.GetErrorTotalsReportTemplate;

        internal override string GetErrorTotalsReportLastDateCondition => Queries.GetErrorTotalsReportLastDateCondition;

        internal override string GetTonerReportTemplate => Queries.GetTonerReportTemplate;

        internal override string SelectTemplateEmailRecipients => Queries.SelectTemplateEmailRecipients;

        internal override string InsertTemplateEmailRecipient => Queries.InsertTemplateEmailRecipient;

        internal override string GetReports => Queries.GetReports;

        internal override string GetReportDetails => Queries.GetReportDetails;

        internal override string ChangeReportPriority => Queries.ChangeReportPriority;

        internal override string AddReportDetails => Queries.AddReportDetails;

        /// <summary>
        /// Uses Queries.DeleteReports, where the Firebird provider returns
        /// QueriesFirebird.DeleteReport.
        /// </summary>
        internal override string DeleteReports => Queries.DeleteReports;

        internal override string GetTonerPredictionReportLastDateCondition => Queries.GetTonerPredictionReportLastDateCondition;

        internal override string InsertTemplateViewsQuery => Queries.InsertTemplateViewsQuery;

        internal override string DeleteTemplateEmailRecipients => Queries.DeleteTemplateEmailRecipients;

        internal override string SelectEnabledScheduledReportStatus => Queries.SelectEnabledScheduledReportStatus;

        /// <summary>
        /// FirebirdQueryProvider returns this same string and SelectReportsCount, so a change to
        /// either in Queries reaches both databases.
        /// </summary>
        internal override string SelectAllReportTemplates => Queries.SelectAllReportTemplates;

        internal override string SelectReportsCount => Queries.SelectReportsCount;

        internal override string UpdateReportTemplateName => Queries.UpdateReportTemplateName;

        internal override string SelectTemplateNames => Queries.SelectTemplateNames;

        internal override string SelectReportDeviceInfo => Queries.SelectReportDeviceInfo;

        internal override string SelectDeviceColorCapability => Queries.SelectDeviceColorCapability;

        /// <summary>
        /// Forwards request and lang unchanged, so the whole template list query is shaped inside
        /// Queries.SelectReportTemplates.
        /// </summary>
        internal override string SelectReportTemplates(OBROVIK.Utility.DomainModel.Reports.Templates.GetReportTemplatesRequest request, string lang)
        {
            return Queries.SelectReportTemplates(request, lang);
        }

        /// <summary>
        /// The parameter is named searchColumn but holds the whole GetReportTemplatesRequest, which
        /// is forwarded as is.
        /// </summary>
        internal override string SelectTemplatesCount(OBROVIK.Utility.DomainModel.Reports.Templates.GetReportTemplatesRequest searchColumn, string lang)
        {
            return Queries.SelectTemplatesCount(searchColumn, lang);
        }

        /// <summary>
        /// Forwards to Queries.SelectReport, in the singular, while the Firebird provider calls
        /// QueriesFirebird.SelectReports. The prebuilt whereExpression is passed through untouched.
        /// </summary>
        internal override string SelectReports(OBROVIK.Utility.DomainModel.Reports.GetReportRequest request, string whereExpression, string lang)
        {
            return Queries.SelectReport(request, whereExpression, lang);
        }

        /// <summary>
        /// Takes the same arguments as SelectReports, so the list and its count come from one
        /// request and where expression.
        /// </summary>
        internal override string SelectReportCount(OBROVIK.Utility.DomainModel.Reports.GetReportRequest request, string whereExpression, string lang)
        {
            return Queries.SelectReportCount(request, whereExpression, lang);
        }

        #endregion


        #region Utilities

        /// <summary>
        /// Brackets both parts. For example, ("r", "report_name") gives [r].[report_name], whereas
        /// the Firebird version leaves the table part bare.
        /// </summary>
        internal override string CreateTableFieldValue(string tableName, string fieldName)
        {
            return $@"[{tableName}].[{fieldName}]";
        }

        #endregion
    }
}
