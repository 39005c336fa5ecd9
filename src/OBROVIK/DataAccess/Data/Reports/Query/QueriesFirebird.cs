/*
 * Holds the Firebird SQL text for report templates, their device and view targets, email
 * recipients, generated reports, and the counter, toner, error and device-property reports,
 * together with the abstract QueryProvider that each database backend fills in. Parameters appear
 * as @names in the text and are bound by whoever runs it. The four static methods keep no state:
 * each call creates a fresh Firebird helper and returns the SQL it builds from the request and
 * language. QueryProvider's concrete properties assemble finished report queries in one of two
 * ways. string.Format drops a join into the {0} or {1} slot of a template, and string.Replace
 * swaps a doubled-brace condition placeholder for a condition fragment.
 */
using System;
using OBROVIK.DataAccess.DbController.Abstract;
using FirebirdSql.Data.FirebirdClient;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports;

namespace OBROVIK.DataAccess.Data.Reports.Query
{
    /// <summary>
    /// Firebird query text for report templates, their targets and recipients, generated reports,
    /// and the counter, toner, error and device-property reports. Every identifier is
    /// double-quoted, which makes Firebird match it case-sensitively, so the quoted names must
    /// match the schema exactly.
    /// </summary>
    internal sealed class QueriesFirebird
    {
        /// <summary>
        /// Reads a template's editable definition, including the date-range and day-window columns,
        /// but not is_enabled, latest_status, task_id or the audit columns. Those come from
        /// SelectReportTemplateProperties and SelectReportTemplateDetailsById.
        /// </summary>
        internal const string SelectReportTemplateById =
            @"SELECT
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
        /// Reads the status and audit view of one template: latest status, last and next report
        /// dates, last update, and creator and updater. Of the range settings it returns only
        /// range_type.
        /// </summary>
        internal const string SelectReportTemplateDetailsById =
            @"SELECT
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

        /// <summary>
        /// Returns one row per device linked to the template. An unknown or target-less template
        /// yields an empty result.
        /// </summary>
        internal const string SelectReportTemplateDevices =
            @"SELECT ""device_id""
            FROM ""ReportTemplateDevices""
            WHERE ""template_id"" = @templateId";

        internal const string SelectReportTemplateViews =
            @"SELECT ""view_id""
            FROM ""ReportTemplateViews""
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// A new ReportListFirebirdQueryHelper is created on every call, so nothing carries over
        /// between requests. The SQL text depends on both the request and lang.
        /// </summary>
        internal static string SelectReportTemplates(GetReportTemplatesRequest request, string lang)
        {
            ReportListFirebirdQueryHelper reportListQuery = new ReportListFirebirdQueryHelper();

            return reportListQuery.GenerateQuery(request, lang);
        }

        /// <summary>
        /// Uses the same helper class as SelectReportTemplates. Given the same request and lang, it
        /// returns the matching count query, not the list query.
        /// </summary>
        internal static string SelectTemplatesCount(GetReportTemplatesRequest request, string lang)
        {
            ReportListFirebirdQueryHelper reportListQuery = new ReportListFirebirdQueryHelper();

            return reportListQuery.GenerateCountQuery(request, lang);
        }

        /// <summary>
        /// Hands request, the prebuilt whereExpression text and lang unchanged to a fresh
        /// ReportFirebirdQueryHelper and returns the query it builds.
        /// </summary>
        internal static string SelectReports(GetReportRequest request, string whereExpression, string lang)
        {
            ReportFirebirdQueryHelper reportQuery = new ReportFirebirdQueryHelper();

            return reportQuery.BuildQuery(request, whereExpression, lang);
        }

        /// <summary>
        /// Takes the same three arguments as SelectReports and builds the count counterpart through
        /// the same helper class.
        /// </summary>
        internal static string SelectReportCount(GetReportRequest request, string whereExpression, string lang)
        {
            ReportFirebirdQueryHelper reportQuery = new ReportFirebirdQueryHelper();

            return reportQuery.BuildCountQuery(request, whereExpression, lang);
        }

        /// <summary>
        /// Returns the single task_id column of one template. As SelectTemplatesTasks shows, that
        /// column can hold NULL.
        /// </summary>
        internal static string SelectTemplateTask = @"SELECT ""task_id""
            FROM ""ReportTemplates""
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Unlike SelectReportTemplateById, this includes is_enabled, latest_status, task_id and
        /// next_report_date. It leaves out the date-range and day-window columns.
        /// </summary>
        internal static string SelectReportTemplateProperties =
            @"SELECT
                 ""template_id""
                ,""template_name""
                ,""report_name""
                ,""template_type""
                ,""file_format""
                ,""is_enabled""
                ,""latest_status""
                ,""source_type""
                ,""report_frequency""
                ,""schedule_settings""
                ,""task_id""
                ,""next_report_date""
            FROM ""ReportTemplates""
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// A single parameter inside IN is compared as one value. The text is used exactly as
        /// written here.
        /// </summary>
        internal static string DeleteTemplates =
            @"DELETE
            FROM ""ReportTemplates""
            WHERE ""template_id"" in (@templateIds)";

        /// <summary>
        /// RETURNING hands back the generated template_id as a one-row result, so the caller
        /// receives the new key without a second query.
        /// </summary>
        internal static string AddTemplate =
            @"INSERT INTO ""ReportTemplates""
                (""template_name""
                ,""report_name""
                ,""template_type""
                ,""file_format""
                ,""source_type""
                ,""report_frequency""
                ,""schedule_settings""
                ,""task_id""
                ,""next_report_date""
                ,""is_enabled""
                ,""latest_status""
                ,""create_by""
                ,""range_type""
                ,""end_date_time""
                ,""start_date_time""
                ,""start_days_before""
                ,""selected_days""
                ,""day_start_time""
                ,""day_end_time"")
            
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
                ,@dayEndTime) returning ""template_id""";

        /// <summary>
        /// This does not touch is_enabled, latest_status or create_by. Those columns are changed
        /// only by EnableTemplates, UpdateTemplateStatus and AddTemplate.
        /// </summary>
        internal static string UpdateTemplate =
            @"UPDATE ""ReportTemplates""
            SET
                 ""template_name"" = @templateName
                ,""report_name"" = @reportName
                ,""template_type"" = @templateType
                ,""file_format"" = @fileFormat
                ,""source_type"" = @sourceType
                ,""report_frequency"" = @reportFrequency
                ,""schedule_settings"" = @scheduleSetings
                ,""task_id"" = @taskId
                ,""next_report_date"" = @nextReportDate
                ,""update_by"" = @updateBy
                ,""range_type"" = @rangeType
                ,""end_date_time"" = @endDateTime
                ,""start_date_time"" = @startDateTime
                ,""start_days_before"" = @startDaysBefore
                ,""last_update"" = @lastUpdate
                ,""selected_days"" = @selectedDays
                ,""day_start_time"" = @dayStartTime
                ,""day_end_time"" = @dayEndTime
            WHERE ""template_id"" = @templateId";

        internal static string DeleteTargets =
            @"EXECUTE BLOCK (templateId integer = @templateId) AS            
            BEGIN
                DELETE
                FROM ""ReportTemplateDevices""
                    WHERE ""template_id"" = :templateId;

                DELETE
                FROM ""ReportTemplateViews""
                WHERE ""template_id"" = :templateId;
            END";

        /// <summary>
        /// Templates whose task_id is NULL are left out of this result.
        /// SelectTemplatesTasksWithNullableTaskId returns them paired with their template_id.
        /// </summary>
        internal static string SelectTemplatesTasks =
            @"SELECT ""task_id""
            FROM ""ReportTemplates""
            WHERE ""template_id"" IN (@templateIds) AND ""task_id"" IS NOT NULL";

        /// <summary>
        /// Returns template_id next to task_id, so a caller can tell which template each task
        /// belongs to, and templates with no task still come back with task_id NULL.
        /// </summary>
        internal static string SelectTemplatesTasksWithNullableTaskId =
            @"SELECT ""template_id"", ""task_id""
            FROM ""ReportTemplates""
            WHERE ""template_id"" IN (@templateIds)";

        internal static string EnableTemplates =
            @"UPDATE ""ReportTemplates""
            SET ""is_enabled"" = @isEnable
            WHERE ""template_id"" IN (@templateIds)";

        internal static string UpdateTemplateStatus =
            @"UPDATE ""ReportTemplates""
            SET ""latest_status"" = @latestStatus,
                ""last_report_date"" = @last_report_date
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Changes only task_id and next_report_date. Every other template column keeps its value.
        /// </summary>
        internal static string UpdateResubmitTemplate =
                @"UPDATE ""ReportTemplates""
                SET
                 ""task_id"" = @taskId
                ,""next_report_date"" = @nextReportDate
            WHERE ""template_id"" = @templateId";

        /// <summary>
        /// The $ prefix makes this an interpolated string with no holes, so the text is literal.
        /// Any brace added here would be read as an interpolation hole.
        /// </summary>
        internal static string DeleteTemplateEmailRecipients =
            $@"DELETE FROM ""ReportTmplNotificationEmail"" WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Returns is_enabled for each requested template id. An id with no template produces no
        /// row rather than a NULL row.
        /// </summary>
        internal static string SelectEnabledScheduledReportStatus =
            $@"SELECT ""template_id"", ""is_enabled"" FROM ""ReportTemplates"" WHERE ""template_id"" IN (@templateIds)";

        internal static string UpdateReportTemplateName =
                @"UPDATE ""ReportTemplates""
                SET ""template_name"" = @report_template_name,
                    ""report_name"" = @report_name
                WHERE ""template_id"" = @report_template_id";

        /// <summary>
        /// This is a composite format string: {0} receives one of the two counter joins. Any other
        /// brace that must survive string.Format has to be doubled.
        /// </summary>
        internal static string GetCountersReportTemplate = @"SELECT
                 cnt.*
                ,d.""device_id"" as ""deviceId""
                ,dbi.""ip_address""
                ,dbi.""serial_number""
                ,dbi.""host_name""
                ,d.""asset_number""
                ,d.""oem_brand_name""
                ,d.""mac_address""
                ,dbi.""model_name""
                ,d.""sys_location""
                ,dbi.""description""
                ,d.""discovered_on""
		        ,d.""is_local_device_agent""
                ,d.""equipment_id""
                ,dtag.""tag""
                ,CAST(1 AS integer) AS rank
	        FROM ""Device"" AS d
            INNER JOIN ""DeviceBaseInfo"" AS dbi ON d.""device_id"" = dbi.""device_id""
	        LEFT JOIN ""DeviceTag"" AS dtag ON d.""device_id"" = dtag.""device_id""
            LEFT JOIN {0}
            WHERE d.""device_id"" IN (@deviceIds)
            ORDER BY ""sortable_ip"" DESC, cnt.""added_time""";

        /// <summary>
        /// This is the "latest" counter join. The row with the highest id for each device is taken
        /// as that device's latest counter row.
        /// </summary>
        internal static string GetCountersReportLastDateJoin =
            @"(SELECT * FROM ""DeviceCounter"" WHERE ""id"" IN
                    (
					SELECT MAX(""id"")
					FROM ""DeviceCounter""
					GROUP BY ""device_id""
				)) AS cnt ON d.""device_id"" = cnt.""device_id""";

        /// <summary>
        /// After string.Format, the doubled braces become single braces. The text that reaches the
        /// final query therefore contains {countersCondition}, not {{countersCondition}}.
        /// </summary>
        internal static string GetCountersReportTimeJoin =
            @"""DeviceCounter"" AS cnt ON cnt.""device_id"" = d.""device_id"" {{countersCondition}}";

        /// <summary>
        /// This is a composite format string: {0} takes a counter join (alias cnt) and {1} takes a
        /// toner join (alias dt). The two slots are filled in that order.
        /// </summary>
        internal static string GetDevicePropertiesReportTemplate = @"SELECT DISTINCT
                 dbi.""sortable_ip""
                ,d.""device_id""
                ,dbi.""ip_address""
                ,dbi.""serial_number""
                ,d.""oem_brand_name""
                ,dbi.""model_name""
                ,d.""print_speed""
                ,d.""equipment_id""
                ,cpb.""color_mono""
                ,cpb.""support_duplexer""
                ,mmr.""total_memory""
                ,cpb.""support_hdd_ssd""
                ,cpb.""support_staple""
                ,cpb.""support_punch""
                ,dbi.""host_name""
                ,d.""asset_number""
                ,d.""mac_address""
                ,d.""sys_location""
                ,d.""status""
                ,dbi.""description""
                ,d.""discovered_on""
		        ,d.""is_local_device_agent""
                ,dtag.""tag""
                ,cnt.""total_total""
                ,cnt.""total_black_white""
                ,cnt.""total_single_color""
                ,cnt.""total_full_color""
                ,cnt.""total_printed""
                ,cnt.""total_copier""
                ,cnt.""fax_black_and_white""
                ,cnt.""full_color_level1""
                ,cnt.""full_color_level2""
                ,cnt.""full_color_level3""
                ,cnt.""total_scanned""
                ,cnt.""copier_total_scaned""
                ,cnt.""fax_total_scaned""
                ,cnt.""other_total_scaned""
                ,cnt.""a3_total""
                ,cnt.""b4_total""
                ,cnt.""a4_total""
                ,cnt.""b5_total""
                ,cnt.""a5_total""
                ,cnt.""folio_total""
                ,cnt.""ledger_total""
                ,cnt.""legal_total""
                ,cnt.""letter_total""
                ,cnt.""statement_total""
                ,cnt.""banner1_total""
                ,cnt.""banner2_total""
                ,cnt.""other1_total""
                ,cnt.""other2_total""
                ,cnt.""duplex_one_side""
                ,cnt.""duplex_two_side""
                ,cnt.""oneinone_total""
                ,cnt.""twoinone_total""
                ,cnt.""fourinone_total""
                ,cnt.""added_time"" as ""counter_added_time""
                ,fw.""system_firmware""
                ,fw.""engine_firmware""
                ,fw.""fax_firmware_port1""
                ,fw.""fax_firmware_port2""
                ,fw.""nic_firmware""
                ,fw.""scanner_firmware""
                ,fw.""panel_firmware""
                ,fw.""hypas_emd_firmware""
                ,fw.""browser_firmware""
                ,dt.""toner_level_black""
                ,dt.""toner_level_cyan""
                ,dt.""toner_level_yellow""
                ,dt.""toner_level_magenta""
                ,dt.""added_time"" as ""toner_added_time""
		    FROM ""Device"" AS d
                    INNER JOIN ""DeviceBaseInfo"" AS dbi ON d.""device_id"" = dbi.""device_id""
                    LEFT JOIN ""DeviceCapability"" AS cpb ON d.""device_id"" = cpb.""device_id""
                    LEFT JOIN ""DeviceMemory"" AS mmr ON d.""device_id"" = mmr.""device_id""
                    LEFT JOIN ""DeviceFirmware"" AS fw ON d.""device_id"" = fw.""device_id""
                    LEFT JOIN {0}
                    LEFT JOIN {1}
                    LEFT JOIN ""DeviceTag"" AS dtag ON d.""device_id"" = dtag.""device_id""
            WHERE d.""device_id"" IN (@deviceIds)
		    ORDER BY ""sortable_ip"" DESC";

        /// <summary>
        /// The average counts a missing colour as 0 and still divides by 4. For example, black 80,
        /// cyan NULL, yellow 40 and magenta 40 give (80+0+40+40)/4 = 40.
        /// </summary>
        internal static string GetTonersReportLastDateJoin =
            @"(
                        SELECT
                             ""DeviceToners"".*
                            ,((COALESCE(""toner_level_black"", 0) + COALESCE(""toner_level_cyan"", 0) + COALESCE(""toner_level_yellow"", 0) + COALESCE(""toner_level_magenta"", 0)) / 4) AS ""average_toner_level""
                        FROM ""DeviceToners""
                        WHERE ""id"" IN
                        (
                            SELECT MAX(""id"")
                            FROM ""DeviceToners""
                            GROUP BY ""device_id""
                        )
                    ) AS dt ON d.""device_id"" = dt.""device_id""";

        /// <summary>
        /// Once string.Format has run, this text contains {tonersCondition} with single braces.
        /// </summary>
        internal static string GetTonersReportTimeJoin =
            @"""DeviceToners"" AS dt ON dt.""device_id"" = d.""device_id"" {{tonersCondition}}";

        /// <summary>
        /// The {{errorCondition}} placeholder is swapped out by string.Replace, not string.Format,
        /// so it must keep its doubled braces exactly as written.
        /// </summary>
        internal static string GetErrorTotalsReportTemplate =
            @"SELECT
                 d.""device_id""
                ,dbi.""ip_address""
                ,dbi.""serial_number""
                ,dbi.""host_name""
                ,d.""asset_number""
                ,d.""oem_brand_name""
                ,d.""mac_address""
                ,dbi.""model_name""
                ,d.""sys_location""
                ,dbi.""description""
                ,d.""discovered_on""
		        ,d.""is_local_device_agent""
                ,d.""equipment_id""
                ,dtag.""tag""
                ,SUM(CASE WHEN da.""code"" = 8 THEN 1 ELSE 0 END) AS paper_jam_cnt
                ,SUM(CASE WHEN da.""code"" = 3 THEN 1 ELSE 0 END) AS cover_open_cnt
                ,SUM(CASE WHEN da.""code"" = 1104 THEN 1 ELSE 0 END) AS toner_low_cnt
                ,SUM(CASE WHEN da.""code"" = 1101 THEN 1 ELSE 0 END) AS toner_empty_cnt
                ,SUM(CASE WHEN da.""code"" = 807 THEN 1 ELSE 0 END) AS low_paper_cnt
                ,SUM(CASE WHEN da.""code"" = 808 THEN 1 ELSE 0 END) AS no_paper_cnt
                ,SUM(CASE WHEN da.""code"" = 1107 THEN 1 ELSE 0 END) AS waste_toner_almost_full_cnt
                ,SUM(CASE WHEN da.""code"" = 1109 THEN 1 ELSE 0 END) AS waste_toner_full_cnt
                ,SUM(CASE WHEN da.""code"" = 30 THEN 1 ELSE 0 END) AS call_for_service_cnt
                ,SUM(CASE WHEN da.""code"" = 1111 THEN 1 WHEN da.""code"" = 1112 THEN 1 ELSE 0 END) AS mk_change_cnt
                ,CAST(1 AS integer) AS rank
            FROM ""Device"" AS d 
                INNER JOIN ""DeviceBaseInfo"" AS dbi ON d.""device_id"" = dbi.""device_id""
                LEFT JOIN ""DeviceAlerts"" AS da ON d.""device_id"" = da.""device_id"" {{errorCondition}}
                LEFT JOIN ""DeviceTag"" AS dtag ON d.""device_id"" = dtag.""device_id""
            WHERE d.""device_id"" IN (@deviceIds)
            GROUP BY
                 d.""device_id""
                ,dbi.""ip_address""
                ,dbi.""serial_number""
                ,dbi.""host_name""
                ,d.""asset_number""
                ,d.""oem_brand_name""
                ,d.""mac_address""
                ,dbi.""model_name""
                ,d.""sys_location""
                ,dbi.""description""
                ,d.""discovered_on""
		        ,d.""is_local_device_agent""
                ,d.""equipment_id""
                ,dtag.""tag""
            ORDER BY paper_jam_cnt";

        /// <summary>
        /// This condition keeps alerts received within the 24 hours before the server's current
        /// timestamp. It begins with AND so it can follow the join's ON condition.
        /// </summary>
        internal static string GetErrorTotalsReportLastDateCondition =
            @"AND da.""receive_time"" >= DATEADD(day, -1, CURRENT_TIMESTAMP)";

        /// <summary>
        /// This query has no WHERE on device ids, so it covers every device. The {{tonerCondition}}
        /// placeholder is filled by Replace.
        /// </summary>
        internal static string GetTonerReportTemplate = @"SELECT
                 d.""device_id""
                ,dbi.""model_name""
                ,dbi.""serial_number""
                ,d.""asset_number""
                ,dbi.""ip_address""
                ,d.""sys_location""
                ,dtag.""tag""
                ,tp.""toner_color""
                ,tp.""toner_level""	
                ,tp.""date_of_empty""
                ,tp.""date_of_low""
                --,tp.""pages_to_empty""
                ,tp.""added_time""
		        ,d.""is_local_device_agent""
            FROM ""Device"" AS d
                INNER JOIN ""DeviceBaseInfo"" AS dbi ON d.""device_id"" = dbi.""device_id""
                LEFT JOIN ""DeviceTag"" AS dtag ON d.""device_id"" = dtag.""device_id""
                LEFT JOIN ""TonerPredictionInfo"" AS tp ON d.""device_id"" = tp.""device_id"" {{tonerCondition}}
            ORDER BY ""sortable_ip"" DESC, tp.""added_time""";

        /// <summary>
        /// This keeps the highest-id prediction row for each device and toner colour, so a device
        /// can yield one row per colour.
        /// </summary>
        internal static string GetTonerPredictionReportLastDateCondition =
            @"AND tp.""id"" IN 
                (SELECT MAX(tp1.""id"")
                    FROM ""TonerPredictionInfo"" AS tp1
                    GROUP BY tp1.""device_id"", tp1.""toner_color"")";

        /// <summary>
        /// Because the date test is in WHERE, a device with no alerts (NULL receive_time) is
        /// excluded even with the LEFT JOIN.
        /// </summary>
        internal static string GetDeviceAlerts =
            @"SELECT
                 d.""device_id""
                ,da.""code""
            FROM ""Device"" AS d
                LEFT JOIN ""DeviceAlerts"" AS da ON d.""device_id"" = da.""device_id""
            WHERE d.""device_id"" IN (@deviceIds) AND DATEDIFF(day, da.""receive_time"", CURRENT_DATE) BETWEEN 0 AND 30";

        internal static string InsertTemplateDevicesQuery =
            @"INSERT INTO ""ReportTemplateDevices""
            (
                 ""template_id""
                ,""device_id""
            )
            VALUES (
                 @templateId
                ,@deviceId
            )";

        /// <summary>
        /// Inserts one template-to-view link per execution, like InsertTemplateDevicesQuery.
        /// </summary>
        internal static string InsertTemplateViewsQuery =
            @"INSERT INTO ""ReportTemplateViews""
            (
                 ""template_id""
                ,""view_id""
            )
            VALUES
            (
                 @templateId
                ,@viewId
            )";

        internal static string SelectTemplateEmailRecipients =
            @"
            SELECT ""recipient"" AS Recipient
            FROM ""ReportTmplNotificationEmail""
            WHERE ""template_id"" = @id";

        internal static string InsertTemplateEmailRecipient =
            @"
            INSERT INTO ""ReportTmplNotificationEmail"" (""template_id"", ""recipient"")
            VALUES (@id, @recipient)";

        /// <summary>
        /// No WHERE or ORDER BY, so every report row comes back in the order the database returns
        /// it. json_details is not included.
        /// </summary>
        internal static string GetReports =
            @"SELECT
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
            FROM ""Reports""";

        /// <summary>
        /// The LEFT JOIN keeps a report whose report_template_id matches no template. In that case
        /// all rt columns, such as next_report_date and template_type, come back NULL.
        /// </summary>
        internal static string GetReportDetails = @"SELECT
                 r.""report_id""
                ,r.""report_name""
                ,r.""report_template_id""
                ,r.""report_template_name""
                ,r.""priority_flag""
                ,r.""file_size""
                ,r.""file_format""
                ,r.""generated_time""
                ,r.""creator_user_id""
                ,r.""unique_file_id""
                ,r.""source_count""
                ,r.""source_type""
                ,r.""result""
                ,r.""json_details""
                ,rt.""next_report_date""
                ,rt.""template_type""
			    ,rt.""start_date_time""
				,rt.""end_date_time""
                ,rt.""start_days_before""
                ,rt.""selected_days""
                ,rt.""day_start_time""
                ,rt.""day_end_time""
            FROM ""Reports"" AS r LEFT JOIN ""ReportTemplates"" AS rt
                ON r.""report_template_id"" = rt.""template_id""
            WHERE r.""report_id"" = @report_id";

        internal static string ChangeReportPriority =
            @"UPDATE ""Reports""
            SET ""priority_flag"" = @priority_flag
            WHERE ""report_id"" = @report_id";

        /// <summary>
        /// The explicit column list makes the insert independent of the table's column order.
        /// report_id is not supplied and is read back through RETURNING, as AddTemplate does for
        /// template_id.
        /// </summary>
        internal static string AddReportDetails =
            @"INSERT INTO ""Reports""
                (""report_name""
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
               ,""json_details""
            )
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
            )
            RETURNING ""report_id""";

        internal static string DeleteReport = @"DELETE FROM ""Reports""
            WHERE ""report_id"" IN (@report_ids)";

        /// <summary>
        /// Returns both the template name and the report name for each requested template id.
        /// </summary>
        internal static string SelectTemplateNames =
            @"
            SELECT ""template_id"", ""template_name"", ""report_name""
            FROM ""ReportTemplates""
            WHERE ""template_id"" IN (@templateIds)";

        /// <summary>
        /// The device-id filter sits in the inner join's ON clause. For an inner join this has the
        /// same effect as a WHERE clause.
        /// </summary>
        internal static string SelectReportDeviceInfo =
            @"
            SELECT 
                ""db"".""device_id"", 
                ""db"".""model_name"", 
                ""db"".""ip_address"", 
                ""db"".""host_name"", 
                ""db"".""serial_number"", 
                ""d"".""sys_location"", 
                ""d"".""is_local_device_agent"", 
                ""dt"".""tag""
            FROM ""DeviceBaseInfo"" AS ""db"" 
                INNER JOIN ""Device"" AS ""d""
                    ON ""db"".""device_id"" = ""d"".""device_id"" AND ""db"".""device_id"" IN (@deviceIds)
                LEFT JOIN ""DeviceTag"" AS ""dt""
                    ON ""db"".""device_id"" = ""dt"".""device_id""";

        /// <summary>
        /// Declared static readonly, unlike its static neighbours, so it cannot be reassigned. A
        /// device with no DeviceCapability row produces no row.
        /// </summary>
        internal static readonly string SelectDeviceColorCapability = @"SELECT ""device_id"", ""color_mono"" FROM ""DeviceCapability"" WHERE ""device_id"" IN (@deviceIds)";
    }

    /// <summary>
    /// This is the set of queries every database backend must supply. The non-abstract members
    /// assemble the final report queries from the backend's templates and fragments.
    /// </summary>
    internal abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// Each abstract property returns fixed SQL text with @-named parameters. The
        /// QueriesFirebird class above holds Firebird text under largely the same member names.
        /// </summary>
        internal abstract string AddTemplate { get; }

        internal abstract string SelectReportTemplateById { get; }

        internal abstract string SelectReportTemplateDevices { get; }

        internal abstract string SelectReportTemplateViews { get; }

        internal abstract string SelectAllReportTemplates { get; }

        /// <summary>
        /// The list and count members are methods rather than properties because their text is
        /// built per call from the request and lang.
        /// </summary>
        internal abstract string SelectReportTemplates(GetReportTemplatesRequest request, string lang);

        internal abstract string SelectTemplatesCount(GetReportTemplatesRequest request, string lang);

        internal abstract string SelectTemplateTask { get; }

        internal abstract string SelectReportTemplateProperties { get; }

        internal abstract string DeleteTemplates { get; }

        internal abstract string UpdateTemplate { get; }

        internal abstract string DeleteTargets { get; }

        internal abstract string SelectTemplatesTasks { get; }

        internal abstract string SelectTemplatesTasksWithNullableTaskId { get; }

        internal abstract string EnableTemplates { get; }

        internal abstract string UpdateTemplateStatus { get; }

        internal abstract string UpdateResubmitTemplate { get; }

        internal abstract string SelectReportTemplateDetailsById { get; }

        internal abstract string SelectTemplateEmailRecipients { get; }

        internal abstract string InsertTemplateEmailRecipient { get; }

        internal abstract string DeleteTemplateEmailRecipients { get; }

        /// <summary>
        /// Also takes whereExpression, a filter already rendered as SQL text by the caller.
        /// </summary>
        internal abstract string SelectReports(GetReportRequest request, string whereExpression, string lang);

        /// <summary>
        /// Declared as a fixed-text property, separate from the request-based SelectReportCount
        /// method below.
        /// </summary>
        internal abstract string SelectReportsCount { get; }

        internal abstract string SelectReportCount(GetReportRequest request, string whereExpression, string lang);

        internal abstract string GetReports { get; }

        internal abstract string GetReportDetails { get; }

        internal abstract string ChangeReportPriority { get; }

        internal abstract string AddReportDetails { get; }

        internal abstract string DeleteReports { get; }

        internal abstract string SelectEnabledScheduledReportStatus { get; }

        /// <summary>
        /// Passed to string.Format as the format string by GetCountersReport and
        /// GetCountersReportLastDate. It must contain the {0} slot, and any other brace must be
        /// doubled or Format throws FormatException.
        /// </summary>
        internal abstract string GetCountersReportTemplate { get; }

        /// <summary>
        /// Inserted as a Format argument, which string.Format does not parse. Its text, braces
        /// included, therefore reaches the result exactly as written.
        /// </summary>
        internal abstract string GetCountersReportTimeJoin { get; }

        /// <summary>
        /// Must define the alias cnt joined to d, because the counters template selects cnt.* and
        /// sorts by cnt.added_time.
        /// </summary>
        internal abstract string GetCountersReportLastDateJoin { get; }

        /// <summary>
        /// Must contain {0} followed by {1}. The getters fill them with a counter join and a toner
        /// join in that order.
        /// </summary>
        internal abstract string GetDevicePropertiesReportTemplate { get; }

        /// <summary>
        /// Must define the alias dt, because the device-properties template reads every toner
        /// column through it.
        /// </summary>
        internal abstract string GetTonersReportTimeJoin { get; }

        internal abstract string GetTonersReportLastDateJoin { get; }

        /// <summary>
        /// Never passed through string.Format, so its braces are not unescaped.
        /// GetErrorTotalsReportLastDate searches it for the exact text {{errorCondition}}.
        /// </summary>
        internal abstract string GetErrorTotalsReportTemplate { get; }

        internal abstract string GetErrorTotalsReportLastDateCondition { get; }

        /// <summary>
        /// Must contain the exact text {{tonerCondition}}. If it is absent, Replace finds nothing
        /// and returns the template with no condition added.
        /// </summary>
        internal abstract string GetTonerReportTemplate { get; }

        internal abstract string GetTonerPredictionReportLastDateCondition { get; }

        internal abstract string GetDeviceAlerts { get; }

        internal abstract string InsertTemplateDevicesQuery { get; }

        internal abstract string InsertTemplateViewsQuery { get; }

        /// <summary>
        /// Backends build a table-qualified field expression from the given names.
        /// </summary>
        internal abstract string CreateTableFieldValue(string tableName, string fieldName);

        internal abstract string UpdateReportTemplateName { get; }

        internal abstract string SelectTemplateNames { get; }

        internal abstract string SelectReportDeviceInfo { get; }

        /// <summary>
        /// Uses the time-ranged counter join. Its condition placeholder is left in the result with
        /// single braces, so it is still to be filled.
        /// </summary>
        internal string GetCountersReport
        {
            // Each read rebuilds the string. For Firebird, "LEFT JOIN {0}" becomes "LEFT JOIN
            // "DeviceCounter" AS cnt ON cnt."device_id" = d."device_id" {{countersCondition}}",
            // with the doubled braces kept because argument text is not parsed.
            get { return string.Format(GetCountersReportTemplate, GetCountersReportTimeJoin); }
        }

        /// <summary>
        /// Uses the latest-row counter join, which has no placeholder, so the result is complete.
        /// </summary>
        internal string GetCountersReportLastDate
        {
            // The subquery join takes the highest-id counter row per device and carries no
            // placeholder, so the returned query needs no further substitution.
            get { return string.Format(GetCountersReportTemplate, GetCountersReportLastDateJoin); }
        }

        /// <summary>
        /// Both placeholders ({0} counters, {1} toners) are filled in that order. The condition
        /// placeholders inside the joins remain, with single braces.
        /// </summary>
        internal string GetDevicePropertiesReport
        {
            // Both time joins are inserted verbatim. The result still carries the counters and
            // toners condition placeholders, which must be filled before the query can run.
            get { return string.Format(GetDevicePropertiesReportTemplate, GetCountersReportTimeJoin, GetTonersReportTimeJoin); }
        }

        /// <summary>
        /// Fills both slots with latest-row joins, leaving no placeholders.
        /// </summary>
        internal string GetDevicePropertiesReportLastDate
        {
            // The arguments must keep this order. Swapped, the toner subquery would land in the
            // slot where the template expects the cnt alias, and the cnt columns would not
            // resolve.
            get { return string.Format(GetDevicePropertiesReportTemplate, GetCountersReportLastDateJoin, GetTonersReportLastDateJoin); }
        }

        /// <summary>
        /// Returns the template unchanged, with the {{errorCondition}} placeholder still in it.
        /// </summary>
        internal string GetErrorTotalsReport
        {
            get { return GetErrorTotalsReportTemplate; }
        }

        /// <summary>
        /// Replace looks for the doubled-brace text, which matches the template because no
        /// string.Format runs on it.
        /// </summary>
        internal string GetErrorTotalsReportLastDate
        {
            // For Firebird, the join becomes ON d.device_id = da.device_id AND da.receive_time >=
            // DATEADD(day, -1, CURRENT_TIMESTAMP). A device with no alerts that day still gets one
            // row with code NULL, so every CASE yields 0 and each count sums to 0.
            get { return GetErrorTotalsReportTemplate.Replace("{{errorCondition}}", GetErrorTotalsReportLastDateCondition); }
        }

        /// <summary>
        /// Returns the template unchanged, with the {{tonerCondition}} placeholder still in it.
        /// </summary>
        internal string GetTonerReport
        {
            get { return GetTonerReportTemplate; }
        }

        /// <summary>
        /// The condition goes into the LEFT JOIN's ON clause rather than a WHERE. A device with no
        /// prediction rows therefore still appears once, with NULL toner columns.
        /// </summary>
        internal string GetTonerReportLastDate
        {
            // Inserts the latest-per-device-and-colour condition into the toner join's ON clause.
            get { return GetTonerReportTemplate.Replace("{{tonerCondition}}", GetTonerPredictionReportLastDateCondition); }
        }

        internal abstract string SelectDeviceColorCapability { get; }
    }
}
