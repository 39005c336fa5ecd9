/*
 * Holds the SQL text used by the reporting data layer for report templates, their device and view
 * targets, email recipients, generated reports and the device data that goes into report content.
 * Most members are fixed statements that take named parameters such as @templateId or @deviceIds,
 * so whoever runs them must bind values under exactly those names. The report-content templates
 * have {0}/{1} slots that the paired join fragments fit into, and {{…}} tokens where a time
 * condition goes. The four static methods build list and count queries through helper objects and
 * return their text unchanged. The SQL uses SQL Server features such as OUTPUT INSERTED,
 * ROW_NUMBER, DATEADD and GETUTCDATE.
 */
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Templates;

namespace OBROVIK.DataAccess.Data.Reports.Query
{
    /// <summary>
    /// Has no instance state: every member is a constant, a static string or a static method, so
    /// callers use it as a catalogue of statements.
    /// </summary>
    internal class Queries
    {
        #region Templates
        /// <summary>
        /// Returns the editable definition of one template, including the range and day-window
        /// columns used for scheduling, but not its status, audit columns or targets; those come
        /// from SelectReportTemplateDetailsById and the target queries.
        /// </summary>
        internal const string SelectReportTemplateById =
        @"SELECT [template_id]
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
        /// Gives the read-only detail view of one template: status, last and next run dates, and
        /// who created or last updated it. It leaves out the template name and the range window
        /// columns that SelectReportTemplateById returns.
        /// </summary>
        internal const string SelectReportTemplateDetailsById =
        @"SELECT [template_id]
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

        /// <summary>
        /// Device targets are stored one row per device id in ReportTemplateDevices, so this
        /// returns zero or more rows for a template.
        /// </summary>
        internal const string SelectReportTemplateDevices =
        @"SELECT [device_id]
            FROM [ReportTemplateDevices]
            WHERE [template_id] = @templateId";

        /// <summary>
        /// View targets are stored like device targets, one row per view id, in a separate table.
        /// </summary>
        internal const string SelectReportTemplateViews =
        @"SELECT [view_id]
            FROM [ReportTemplateViews]
            WHERE [template_id] = @templateId";

        /// <summary>
        /// A new helper is made on each call, so nothing carries over between queries. The request
        /// and language go straight to the helper, and its text comes back unchanged.
        /// </summary>
        internal static string SelectReportTemplates(GetReportTemplatesRequest request, string lang)
        {
            ReportListQueryHelper helper = new ReportListQueryHelper();
            return helper.GenerateQuery(request, lang);
        }

        /// <summary>
        /// Builds the matching count statement for the same request, so a page of templates and its
        /// total can be fetched with the same filters.
        /// </summary>
        internal static string SelectTemplatesCount(GetReportTemplatesRequest request, string lang)
        {
            ReportListQueryHelper helper = new ReportListQueryHelper();
            return helper.GenerateCountQuery(request, lang);
        }

        /// <summary>
        /// Passes the caller's where expression and language through to the helper. Any filtering
        /// it holds is part of the returned text, not a bound parameter.
        /// </summary>
        internal static string SelectReport(GetReportRequest request, string whereExpression, string lang)
        {
            ReportQueryHelper helper = new ReportQueryHelper();
            return helper.BuildQuery(request, whereExpression, lang);
        }

        /// <summary>
        /// The count counterpart of SelectReport, built from the same request and where expression
        /// so that row totals match the listed rows.
        /// </summary>
        internal static string SelectReportCount(GetReportRequest request, string whereExpression, string lang)
        {
            ReportQueryHelper helper = new ReportQueryHelper();
            return helper.BuildCountQuery(request, whereExpression, lang);
        }

        /// <summary>
        /// Reads only the task id of a template. Callers get NULL if the template has no task and
        /// no row if the id does not exist.
        /// </summary>
        internal static string SelectTemplateTask =
        @"SELECT [task_id]
            FROM [ReportTemplates]
            WHERE [template_id] = @templateId";

        /// <summary>
        /// Returns the scheduling state of a template (enabled flag, latest status, task id and
        /// next run date) along with its identity columns.
        /// </summary>
        internal static string SelectReportTemplateProperties =
        @"SELECT
                 [template_id]
                ,[template_name]
                ,[report_name]
                ,[template_type]
                ,[file_format]
                ,[is_enabled]
                ,[latest_status]
                ,[source_type]
                ,[report_frequency]
                ,[schedule_settings]
                ,[task_id]
                ,[next_report_date] 
            FROM [ReportTemplates]
            WHERE [template_id] = @templateId";

        internal static string DeleteTemplates =
        @"DELETE
            FROM [ReportTemplates]
            WHERE [template_id] in (@templateIds)";

        internal static string AddTemplate =
        @"INSERT INTO [ReportTemplates] 
                ([template_name]
                ,[report_name]
                ,[template_type]
                ,[file_format]
                ,[source_type]
                ,[report_frequency]
                ,[schedule_settings]
                ,[task_id]
                ,[next_report_date]
                ,[is_enabled]
                ,[latest_status]
                ,[create_by]
                ,[range_type]
                ,[end_date_time]
                ,[start_date_time]
                ,[start_days_before]
                ,[selected_days]
                ,[day_start_time]
                ,[day_end_time])
            
                OUTPUT INSERTED.template_id
                VALUES 
                (@templateName
                ,@reportName
                ,@templateType
                ,@fileFormat
                ,@sourceType
                ,@reportFrequency
                ,@scheduleSetings
                ,@taskId
                ,@nextReportDate
                ,@isEnabled
                ,@latestStatus
                ,@createBy
                ,@rangeType
                ,@endDateTime
                ,@startDateTime
                ,@startDaysBefore
                ,@selectedDays
                ,@dayStartTime
                ,@dayEndTime)";

        /// <summary>
        /// Rewrites every editable column at once, so any value left unbound or null overwrites the
        /// stored one. is_enabled, latest_status and create_by are not touched, so enabling and
        /// status stay under their own statements.
        /// </summary>
        internal static string UpdateTemplate =
        @"UPDATE [ReportTemplates]
            SET
                 [template_name] = @templateName
                ,[report_name] = @reportName
                ,[template_type] = @templateType
                ,[file_format] = @fileFormat
                ,[source_type] = @sourceType
                ,[report_frequency] = @reportFrequency
                ,[schedule_settings] = @scheduleSetings
                ,[task_id] = @taskId
                ,[next_report_date] = @nextReportDate
                ,[update_by] = @updateBy
                ,[range_type] = @rangeType
                ,[end_date_time] = @endDateTime
                ,[start_date_time] = @startDateTime
                ,[start_days_before] = @startDaysBefore
                ,[last_update] = @lastUpdate
                ,[selected_days] = @selectedDays
                ,[day_start_time] = @dayStartTime
                ,[day_end_time] = @dayEndTime
            WHERE [template_id] = @templateId";

        internal static string DeleteTargets =
        @"DELETE
            FROM [ReportTemplateDevices]
            WHERE [template_id] = @templateId;

            DELETE
            FROM [ReportTemplateViews]
            WHERE [template_id] = @templateId";

        /// <summary>
        /// Skips templates whose task_id is NULL, so the result can be shorter than the id list and
        /// does not say which template each task belongs to.
        /// </summary>
        internal static string SelectTemplatesTasks =
        @"SELECT [task_id]
            FROM [ReportTemplates]
            WHERE template_id IN (@templateIds) AND [task_id] IS NOT NULL";

        /// <summary>
        /// Unlike SelectTemplatesTasks, it keeps templates without a task and pairs each task id
        /// with its template id, so callers can tell which ones have no task.
        /// </summary>
        internal static string SelectTemplatesTasksWithNullableTaskId =
        @"SELECT [template_id], [task_id]
            FROM [ReportTemplates]
            WHERE template_id IN (@templateIds)";

        internal static string EnableTemplates =
        @"UPDATE [ReportTemplates]
            SET [is_enabled] = @isEnable
            WHERE template_id IN (@templateIds)";

        internal static string UpdateTemplateStatus =
        @"UPDATE [ReportTemplates]
            SET 
                [latest_status] = @latestStatus, 
                [last_report_date] = @last_report_date
            WHERE [template_id] = @templateId";

        /// <summary>
        /// Changes only the task link and the next run date, so a template can be rescheduled
        /// without touching its definition.
        /// </summary>
        internal static string UpdateResubmitTemplate =
        @"UPDATE [ReportTemplates]
                SET
                 [task_id] = @taskId
                ,[next_report_date] = @nextReportDate
            WHERE [template_id] = @templateId";

        /// <summary>
        /// {0} is filled with one of the two counter join fragments below. Rows are numbered by
        /// total_printed, highest first, and then ordered by that number, so the heaviest printer
        /// comes first; devices with no counter row get NULL totals. The LEFT JOIN to DeviceTag
        /// adds one row per tag when a device has several.
        /// </summary>
        internal static string GetCountersReportTemplate =
            @"SELECT
                 cnt.*
                ,d.[device_id] as deviceId
                ,dbi.[ip_address]
                ,dbi.[serial_number]
                ,dbi.[host_name]
                ,d.[asset_number]
                ,d.[oem_brand_name]
                ,d.[mac_address]
                ,dbi.[model_name]
                ,d.[sys_location]
                ,dbi.[description]
                ,d.[discovered_on]
		        ,d.[is_local_device_agent]
                ,d.[equipment_id]
                ,dtag.[tag]
                ,ROW_NUMBER() OVER(ORDER BY cnt.total_printed DESC) as [rank]
            FROM Device as d
                INNER JOIN DeviceBaseInfo as dbi ON d.device_id = dbi.device_id
                LEFT JOIN DeviceTag as dtag ON d.device_id = dtag.device_id
                LEFT JOIN {0}
            WHERE d.device_id IN (@deviceIds)
            ORDER BY [rank]";

        /// <summary>
        /// Keeps only the newest counter row per device, meaning the highest id. Because nmb = 1 is
        /// in the ON clause of a LEFT JOIN, devices with no counters still appear, with NULL
        /// counter columns.
        /// </summary>
        internal static string GetCountersReportLastDateJoin =
@"(SELECT *, ROW_NUMBER() over (partition BY device_id ORDER BY id DESC) AS nmb
	            FROM [DeviceCounter]) AS cnt ON d.device_id = cnt.device_id AND nmb = 1";

        /// <summary>
        /// Joins every counter row for the device, not just the latest, so each matching row gives
        /// a separate result row. The {{countersCondition}} token sits where an extra condition can
        /// be appended to the ON clause.
        /// </summary>
        internal static string GetCountersReportTimeJoin =
@"[DeviceCounter] cnt ON cnt.device_id = d.device_id {{countersCondition}}";

        /// <summary>
        /// {0} and {1} take a counter join and a toner join. The counter fragments alias their
        /// table as cnt and the toner fragments as dt, which matches the prefixes in the select
        /// list. sortable_ip is the first selected column because SQL Server requires ORDER BY
        /// columns to be in the select list when DISTINCT is used; DISTINCT removes rows that are
        /// exact duplicates across all columns.
        /// </summary>
        internal static string GetDevicePropertiesReportTemplate =
        @"SELECT DISTINCT
                dbi.[sortable_ip]
                ,d.[device_id]
		        ,dbi.[ip_address]
		        ,dbi.[serial_number]
		        ,d.[oem_brand_name]
		        ,dbi.[model_name]
		        ,d.[print_speed]
                ,d.[equipment_id]
		        ,cpb.[color_mono]
		        ,cpb.[support_duplexer]
		        ,mmr.[total_memory]
		        ,cpb.[support_hdd_ssd]
		        ,cpb.[support_staple]
		        ,cpb.[support_punch]
		        ,dbi.[host_name]
		        ,d.[asset_number]
		        ,d.[mac_address]
		        ,d.[sys_location]
		        ,d.[status]
		        ,dbi.[description]
		        ,d.[discovered_on]
		        ,d.[is_local_device_agent]
		        ,dtag.[tag]
		        ,cnt.[total_total]
		        ,cnt.[total_black_white]
		        ,cnt.[total_single_color]
		        ,cnt.[total_full_color]
		        ,cnt.[total_printed]
		        ,cnt.[total_copier]
		        ,cnt.[fax_black_and_white]
		        ,cnt.[full_color_level1]
		        ,cnt.[full_color_level2]
		        ,cnt.[full_color_level3]
		        ,cnt.[total_scanned]
		        ,cnt.[copier_total_scaned]
		        ,cnt.[fax_total_scaned]
		        ,cnt.[other_total_scaned]
		        ,cnt.[a3_total]
		        ,cnt.[b4_total]
		        ,cnt.[a4_total]
		        ,cnt.[b5_total]
		        ,cnt.[a5_total]
		        ,cnt.[folio_total]
		        ,cnt.[ledger_total]
		        ,cnt.[legal_total]
		        ,cnt.[letter_total]
		        ,cnt.[statement_total]
		        ,cnt.[banner1_total]
		        ,cnt.[banner2_total]
		        ,cnt.[other1_total]
		        ,cnt.[other2_total]
		        ,cnt.[duplex_one_side]
		        ,cnt.[duplex_two_side]
		        ,cnt.[oneinone_total]
		        ,cnt.[twoinone_total]
		        ,cnt.[fourinone_total]
                ,cnt.[added_time] as counter_added_time
		        ,fw.[system_firmware]
		        ,fw.[engine_firmware]
		        ,fw.[fax_firmware_port1]
		        ,fw.[fax_firmware_port2]
		        ,fw.[nic_firmware]
		        ,fw.[scanner_firmware]
		        ,fw.[panel_firmware]
		        ,fw.[hypas_emd_firmware]
		        ,fw.[browser_firmware]
		        ,dt.[toner_level_black]
		        ,dt.[toner_level_cyan]
		        ,dt.[toner_level_yellow]
		        ,dt.[toner_level_magenta]
                ,dt.[added_time] as toner_added_time
		        FROM [Device] AS d
                        INNER JOIN[DeviceBaseInfo] AS dbi ON d.device_id = dbi.device_id
                        LEFT JOIN[DeviceCapability] AS cpb ON d.device_id = cpb.device_id
                        LEFT JOIN[DeviceMemory] AS mmr ON d.device_id = mmr.device_id
                        LEFT JOIN[DeviceFirmware] AS fw ON d.device_id = fw.device_id
                        LEFT JOIN {0}
                        LEFT JOIN {1}
                        LEFT JOIN[DeviceTag] AS dtag ON d.device_id = dtag.device_id
                WHERE d.device_id IN (@deviceIds)
                ORDER BY sortable_ip DESC";

        /// <summary>
        /// Keeps the newest toner row per device, the one with the highest id. average_toner_level
        /// treats a missing colour as 0 and always divides by 4. For example, black 80 with the
        /// three colours NULL gives (80+0+0+0)/4 = 20, not 80. It uses nmb1 so it does not clash
        /// with nmb from the counter fragment when both are joined in one query.
        /// </summary>
        internal static string GetTonersReportLastDateJoin =
@"(SELECT *, 
		        (( ISNULL(toner_level_black, 0 ) + ISNULL(toner_level_cyan, 0 ) + ISNULL(toner_level_yellow, 0 ) + ISNULL(toner_level_magenta, 0 ))/4) as average_toner_level, 
		        row_number() over (partition by device_id order by id desc) as nmb1
		        FROM [DeviceToners]) AS dt ON d.device_id = dt.device_id AND nmb1 = 1";

        /// <summary>
        /// The time-range counterpart of GetTonersReportLastDateJoin. It joins all toner rows for
        /// the device, and the {{tonersCondition}} token is the place where a condition is
        /// appended.
        /// </summary>
        internal static string GetTonersReportTimeJoin =
@"[DeviceToners] dt ON dt.device_id = d.device_id {{tonersCondition}}";

        /// <summary>
        /// Counts one alert type per column by summing 1 for each alert row whose code matches the
        /// value in that column's CASE. mk_change_cnt counts two codes together. A device with no
        /// matching alerts still gets one row, and every count is 0, because the NULL code falls to
        /// ELSE 0. Rank orders devices by paper_jam_cnt, highest first. Every non-aggregated column
        /// must also appear in GROUP BY, so the two lists have to be changed together.
        /// </summary>
        internal static string GetErrorTotalsReportTemplate =
        @"SELECT
                 d.device_id
                ,dbi.[ip_address]
                ,dbi.[serial_number]
                ,dbi.[host_name]
                ,d.[asset_number]
                ,d.[oem_brand_name]
                ,d.[mac_address]
                ,dbi.[model_name]
                ,d.[sys_location]
                ,dbi.[description]
                ,d.[discovered_on]
		        ,d.[is_local_device_agent]
                ,d.[equipment_id]
                ,dtag.[tag]
                ,SUM(CASE WHEN da.code = 8 THEN 1 ELSE 0 END) AS paper_jam_cnt
                ,SUM(CASE WHEN da.code = 3 THEN 1 ELSE 0 END) AS cover_open_cnt
                ,SUM(CASE WHEN da.code = 1104 THEN 1 ELSE 0 END) AS toner_low_cnt
                ,SUM(CASE WHEN da.code = 1101 THEN 1 ELSE 0 END) AS toner_empty_cnt
                ,SUM(CASE WHEN da.code = 807 THEN 1 ELSE 0 END) AS low_paper_cnt
                ,SUM(CASE WHEN da.code = 808 THEN 1 ELSE 0 END) AS no_paper_cnt
                ,SUM(CASE WHEN da.code = 1107 THEN 1 ELSE 0 END) AS waste_toner_almost_full_cnt
                ,SUM(CASE WHEN da.code = 1109 THEN 1 ELSE 0 END) AS waste_toner_full_cnt
                ,SUM(CASE WHEN da.code = 30 THEN 1 ELSE 0 END) AS call_for_service_cnt
                ,SUM(CASE WHEN da.code = 1111 THEN 1 WHEN da.code = 1112 THEN 1 ELSE 0 END) AS mk_change_cnt
                ,ROW_NUMBER() OVER(ORDER BY SUM(CASE WHEN da.code = 8 THEN 1 ELSE 0 END) DESC) AS [rank]
            FROM Device as d 
                INNER JOIN DeviceBaseInfo as dbi ON d.device_id = dbi.device_id 
                LEFT JOIN DeviceAlerts as da ON d.device_id = da.device_id {{errorCondition}}
                LEFT JOIN DeviceTag as dtag ON d.device_id = dtag.device_id
            WHERE d.device_id IN (@deviceIds)
            GROUP BY
                 d.device_id
                ,dbi.[ip_address]
                ,dbi.[serial_number]
                ,dbi.[host_name]
                ,d.[asset_number]
                ,d.[oem_brand_name]
                ,d.[mac_address]
                ,dbi.[model_name]
                ,d.[sys_location]
                ,dbi.[description]
                ,d.[discovered_on]
		        ,d.[is_local_device_agent]
                ,d.[equipment_id]
                ,dtag.[tag]";

        /// <summary>
        /// Begins with AND so it can be placed in the {{errorCondition}} slot after the alert
        /// join's ON condition. It keeps alerts received within the last 24 hours before the
        /// current UTC time.
        /// </summary>
        internal static string GetErrorTotalsReportLastDateCondition =
        @"AND [da].[receive_time] >= DATEADD(day, -1, GETUTCDATE())";

        /// <summary>
        /// Gives one row per prediction row for each device, so a device has several rows, one for
        /// each toner colour and snapshot. The {{tonerCondition}} slot takes a condition such as
        /// the last-date one below. Rows are ordered by IP and then by prediction time.
        /// </summary>
        internal static string GetTonerReportTemplate =
        @"SELECT
                 d.[device_id]
                ,dbi.[model_name]
                ,dbi.[serial_number]
                ,d.[asset_number]
                ,dbi.[ip_address]
                ,d.[sys_location]
                ,dtag.[tag]
                ,tp.[toner_color]		
                ,tp.[toner_level]		
                ,tp.[date_of_empty]		
                ,tp.[date_of_low]		
                --,tp.[pages_to_empty]	
                ,tp.[added_time]
		        ,d.[is_local_device_agent]
            FROM Device as d
                INNER JOIN DeviceBaseInfo as dbi ON d.device_id = dbi.device_id 
                LEFT JOIN DeviceTag AS dtag ON d.device_id = dtag.device_id
                LEFT JOIN [TonerPredictionInfo] as tp ON tp.device_id = d.device_id {{tonerCondition}}
            ORDER BY sortable_ip DESC, tp.added_time";

        /// <summary>
        /// Keeps, for each device and toner colour pair, only the prediction row with the largest
        /// id, which reduces GetTonerReportTemplate to one current row per colour.
        /// </summary>
        internal static string GetTonerPredictionReportLastDateCondition =
@"AND tp.[id] IN 
                (SELECT MAX(tp1.[id])
                    FROM [TonerPredictionInfo] tp1
                    GROUP BY tp1.[device_id], tp1.[toner_color])";

        /// <summary>
        /// DATEDIFF(day, …) counts the date boundaries crossed, so values 0 to 30 cover today and
        /// the 30 calendar days before it. Because this filter is in WHERE, a device with no alerts
        /// in that range returns no rows even though the join is a LEFT JOIN.
        /// </summary>
        internal static string GetDeviceAlerts =
            @"SELECT
                 d.[device_id]
                ,da.[code]
            FROM Device as d
                LEFT JOIN DeviceAlerts AS da ON d.device_id = da.device_id
            WHERE d.device_id IN (@deviceIds) AND DATEDIFF(day, da.receive_time, GETDATE()) BETWEEN 0 AND 30";

        internal static string InsertTemplateDevicesQuery = @"INSERT INTO [ReportTemplateDevices]
            (
                 template_id
                ,device_id
            )
            VALUES
            (
                 @templateId
                ,@deviceId
            )";

        /// <summary>
        /// Works like InsertTemplateDevicesQuery, one row per view id.
        /// </summary>
        internal static string InsertTemplateViewsQuery = @"INSERT INTO [ReportTemplateViews]
            (
                 template_id
                ,view_id
            )
            VALUES
            (
                 @templateId
                ,@viewId
            )";

        /// <summary>
        /// Clears every email recipient of a template. Together with InsertTemplateEmailRecipient
        /// it can replace the whole recipient list.
        /// </summary>
        internal static string DeleteTemplateEmailRecipients = "DELETE FROM [ReportTmplNotificationEmail] WHERE template_id = @templateId";
        /// <summary>
        /// Returns the enabled flag for each listed template, paired with its id.
        /// </summary>
        internal static string SelectEnabledScheduledReportStatus = "SELECT template_id, is_enabled FROM [ReportTemplates] WHERE template_id IN (@templateIds)";

        internal static string SelectTemplateEmailRecipients = @"
            SELECT recipient AS Recipient
            FROM ReportTmplNotificationEmail
            WHERE template_id = @id";

        /// <summary>
        /// Adds a single recipient row, so each address needs its own execution.
        /// </summary>
        internal static string InsertTemplateEmailRecipient = @"
            INSERT INTO ReportTmplNotificationEmail (template_id, recipient)
            VALUES (@id, @recipient)";
        #endregion

        #region Reports
        /// <summary>
        /// Has no WHERE or ORDER BY, so it returns every stored report in whatever order the server
        /// gives.
        /// </summary>
        internal static string GetReports =
        @"SELECT
                 [report_id]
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
            FROM [Reports]";

        /// <summary>
        /// The LEFT JOIN keeps the report even when its template is gone, in which case the
        /// template columns come back NULL. The template range columns are read from the current
        /// template, not stored with the report.
        /// </summary>
        internal static string GetReportDetails =
        @"SELECT
                 r.[report_id]
                ,r.[report_name]
                ,r.[report_template_id]
                ,r.[report_template_name]
                ,r.[priority_flag]
                ,r.[file_size]
                ,r.[file_format]
                ,r.[generated_time]
                ,r.[creator_user_id]
                ,r.[unique_file_id]
                ,r.[source_count]
                ,r.[source_type]
                ,r.[result]
                ,r.[json_details]
                ,rt.[next_report_date]
                ,rt.[template_type]
			    ,rt.[start_date_time]
				,rt.[end_date_time]
                ,rt.[start_days_before]
                ,rt.[selected_days]
                ,rt.[day_start_time]
                ,rt.[day_end_time]
            FROM [Reports] AS r LEFT JOIN [ReportTemplates] as rt 
                ON r.[report_template_id] = rt.[template_id]
            WHERE r.[report_id] = @report_id";

        /// <summary>
        /// Changes only the priority flag of a single report.
        /// </summary>
        internal static string ChangeReportPriority =
        @"UPDATE [Reports]
            SET [priority_flag] = @priority_flag
            WHERE [report_id] = @report_id";

        /// <summary>
        /// Stores one generated report with its serialized details. OUTPUT INSERTED.report_id
        /// returns the new id as a single-value result.
        /// </summary>
        internal static string AddReportDetails =
        @"INSERT INTO [Reports]
               ([report_name]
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
               ,[json_details])

            OUTPUT INSERTED.report_id
        
            VALUES
               (@report_name
               ,@report_template_id
               ,@report_template_name               
               ,@priority_flag
               ,@file_size
               ,@file_format
               ,@generated_time
               ,@creator_user_id
               ,@unique_file_id
               ,@source_count
               ,@source_type
               ,@result
               ,@json_details
            )";

        internal static string DeleteReports =
        @"DELETE FROM [Reports]
            WHERE [report_id] IN (@report_ids)";

        /// <summary>
        /// The doubled quotes in the C# verbatim string become double-quoted SQL identifiers.
        /// source_count counts device targets when source_type is 1 and view targets when it is 2;
        /// any other value has no WHEN branch, so source_count is NULL.
        /// </summary>
        internal static string SelectAllReportTemplates =
        @"SELECT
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
                            FROM ""ReportTemplates"" AS rt";

        /// <summary>
        /// Counts every row in Reports with no filter.
        /// </summary>
        internal static string SelectReportsCount = 
        @"SELECT COUNT(*) AS total_count
                    FROM ""Reports""";

        internal static string UpdateReportTemplateName =
        @"UPDATE [ReportTemplates]
                SET [template_name] = @report_template_name,
                    [report_name] = @report_name
                WHERE [template_id] = @report_template_id";

        /// <summary>
        /// Returns the name pair for each listed template. Ids that do not exist just give no row.
        /// </summary>
        internal static string SelectTemplateNames = @"
            SELECT [template_id], [template_name], [report_name]
            FROM [ReportTemplates]
            WHERE [template_id] IN (@templateIds)";

        /// <summary>
        /// The device id filter sits in the INNER JOIN condition, not in WHERE, which has the same
        /// effect for an inner join. The tag join can give more than one row per device.
        /// </summary>
        internal static string SelectReportDeviceInfo = @"
            SELECT 
                [db].[device_id], 
                [db].[model_name], 
                [db].[ip_address], 
                [db].[host_name], 
                [db].[serial_number], 
                [d].[sys_location], 
		        d.[is_local_device_agent],
                [dt].[tag]
            FROM [DeviceBaseInfo] AS [db] 
                INNER JOIN [Device] AS [d]
                    ON [db].[device_id] = [d].[device_id] AND [db].[device_id] IN (@deviceIds)
                LEFT JOIN [DeviceTag] AS [dt]
                    ON [db].[device_id] = [dt].[device_id]";
        #endregion
        /// <summary>
        /// Gives the colour or mono capability for each listed device. Devices with no
        /// DeviceCapability row are left out, not returned with NULL.
        /// </summary>
        internal static readonly string SelectDeviceColorCapability = @"SELECT [device_id],[color_mono] FROM [DeviceCapability] WHERE [device_id] IN (@deviceIds)";
    }
}
