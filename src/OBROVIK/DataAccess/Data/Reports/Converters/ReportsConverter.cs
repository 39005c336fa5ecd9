/*
 * Turns IDataReader rows from the report queries into report domain objects. Single-row converters
 * call Read once and return either a default object or null when there is no row. List converters
 * loop until Read returns false and keep the query's order. Dictionary converters key on
 * template_id, and a later row with the same key replaces the earlier one, except in
 * GetReportDeviceInfo, which merges tags. Numeric columns all go through ToInt or ToLong so either
 * engine's integer types convert, and JSON columns are parsed with CreateFromJsonString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.TonerReplacementPrediction.Enum;

namespace OBROVIK.DataAccess.Data.Reports.Converters
{
    /// <summary>
    /// Maps the rows of the report queries to the report domain objects. Converters passed to
    /// Select read the reader themselves; GetEmailRecipients is called once per row by
    /// SelectMultiple.
    /// </summary>
    internal static class ReportsConverter
    {
        #region Templates

        /// <summary>
        /// Returns an empty template (Id 0) when the query found no row.
        /// </summary>
        internal static ReportTemplate GetReportTemplate(IDataReader reader)
        {
            // The template is created before Read, so a missing row still yields an object;
            // callers recognise that case by Id 0.
            var template = new ReportTemplate();

            if (reader.Read())
            {
                // GetValueOrDefault turns a null id into 0, the same value as the no-row case.
                template.Id = ToInt(reader, "template_id").GetValueOrDefault();
                template.TemplateName = reader.GetStringNullable("template_name");
                template.ReportName = reader.GetStringNullable("report_name");
                template.ReportTemplateType = reader.GetEnum<ReportTemplateType>("template_type");
                template.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
                template.SourceType = reader.GetEnum<ReportSourceType>("source_type");
                template.ReportFrequency = reader.GetEnum<ReportFrequency>("report_frequency");
                // Schedule settings come from JSON in schedule_settings; blank text gives null,
                // not an empty settings object.
                template.ReportScheduleSettings = GetScheduleSettings(reader);
                template.RangeType = reader.GetEnum<ReportRangeType>("range_type");
                // The range is always an object here, even when every range column is null; only
                // its day part can be null.
                template.RangeParameters = GetRangeParameters(reader);
            }

            return template;
        }

        /// <summary>
        /// Returns empty details (Id 0) when the query found no row.
        /// </summary>
        internal static ReportTemplateDetails GetReportTemplateDetails(IDataReader reader)
        {
            var template = new ReportTemplateDetails();

            if (reader.Read())
            {
                // Unlike GetReportTemplate, no range parameters are read here, only the range
                // type; the query must still return every column named below.
                template.Id = ToInt(reader, "template_id").GetValueOrDefault();
                template.ReportName = reader.GetStringNullable("report_name");
                template.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
                template.LatestStatus = reader.GetEnum<GenerationStatus>("latest_status");
                template.SourceType = reader.GetEnum<ReportSourceType>("source_type");
                template.ReportFrequency = reader.GetEnum<ReportFrequency>("report_frequency");
                template.ReportScheduleSettings = GetScheduleSettings(reader);
                // The three dates stay null when their columns are null; they are not turned into
                // milliseconds here.
                template.LastRun = reader.GetDateTimeNullable("last_report_date");
                template.NextReportDate = reader.GetDateTimeNullable("next_report_date");
                template.LastUpdate = reader.GetDateTimeNullable("last_update");
                template.CreatedBy = reader.GetStringNullable("create_by");
                template.UpdatedBy = reader.GetStringNullable("update_by");
                template.RangeType = reader.GetEnum<ReportRangeType>("range_type");
            }

            return template;
        }

        /// <summary>
        /// Returns an empty model (Id 0) when the query found no row.
        /// </summary>
        internal static ReportTemplateDbModel GetTemplateProperties(IDataReader reader)
        {
            // This model is the one used when the template's task is scheduled, so it carries
            // TaskId and the next run as milliseconds.
            var template = new ReportTemplateDbModel();

            if (reader.Read())
            {
                template.Id = ToInt(reader, "template_id").GetValueOrDefault();
                template.TemplateName = reader.GetStringNullable("template_name");
                template.ReportName = reader.GetStringNullable("report_name");
                template.ReportTemplateType = reader.GetEnum<ReportTemplateType>("template_type");
                template.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
                // A null is_enabled reads as false.
                template.IsEnabled = reader.GetBooleanNullable("is_enabled").GetValueOrDefault();
                template.LatestStatus = reader.GetEnum<GenerationStatus>("latest_status");
                template.SourceType = reader.GetEnum<ReportSourceType>("source_type");
                template.ReportFrequency = reader.GetEnum<ReportFrequency>("report_frequency");
                template.ReportScheduleSettings = GetScheduleSettings(reader);
                // TaskId stays nullable, so a template with no task keeps null here, unlike Id,
                // which falls back to 0.
                template.TaskId = ToInt(reader, "task_id");
                // The next run is returned as milliseconds through
                // DateTimeUtil.DateTimeToMilliSec, and a null date gives null.
                template.NextReportDate = ToMilliseconds(reader.GetDateTimeNullable("next_report_date"));
            }

            return template;
        }

        /// <summary>
        /// Builds one row per reader row for a page of the template list; paging and sorting come
        /// from the query.
        /// </summary>
        internal static IEnumerable<ReportTemplateRow> GetTemplatesPage(IDataReader reader)
        {
            var templates = new List<ReportTemplateRow>();

            while (reader.Read())
            {
                templates.Add(new ReportTemplateRow
                {
                    Id = ToInt(reader, "template_id").GetValueOrDefault(),
                    IsEnabled = reader.GetBooleanNullable("is_enabled").GetValueOrDefault(),
                    ReportName = reader.GetStringNullable("report_name"),
                    SourceType = reader.GetEnum<ReportSourceType>("source_type"),
                    ReportFrequency = reader.GetEnum<ReportFrequency>("report_frequency"),
                    LatestStatus = reader.GetEnum<GenerationStatus>("latest_status"),
                    NextReportDate = ToMilliseconds(reader.GetDateTimeNullable("next_report_date")),
                    CreateBy = reader.GetStringNullable("create_by"),
                    LastReportDate = ToMilliseconds(reader.GetDateTimeNullable("last_report_date")),
                    SourceCount = ToInt(reader, "source_count").GetValueOrDefault()
                });
            }

            return templates;
        }

        /// <summary>
        /// Reads the total_count column of the single count row; no row gives 0.
        /// </summary>
        internal static int GetTotalCount(IDataReader reader)
        {
            // Only the first row is read; any further rows are ignored.
            return reader.Read() ? ToInt(reader, "total_count").GetValueOrDefault() : 0;
        }

        /// <summary>
        /// Returns null both when no row is found and when the row's task_id is null.
        /// </summary>
        internal static int? GetTemplateTask(IDataReader reader)
        {
            return reader.Read() ? ToInt(reader, "task_id") : null;
        }

        internal static IEnumerable<int> GetTemplatesTasks(IDataReader reader)
        {
            var taskIds = new List<int>();

            while (reader.Read())
            {
                // A null task_id is added as 0 rather than skipped.
                taskIds.Add(ToInt(reader, "task_id").GetValueOrDefault());
            }

            return taskIds;
        }

        /// <summary>
        /// Maps each template id to its task id, keeping null for a template with no task.
        /// </summary>
        internal static IDictionary<int, int?> GetTemplatesTasksWithNullableValues(IDataReader reader)
        {
            var taskIds = new Dictionary<int, int?>();

            while (reader.Read())
            {
                // A later row for the same template id replaces the earlier one.
                taskIds[ToInt(reader, "template_id").GetValueOrDefault()] = ToInt(reader, "task_id");
            }

            return taskIds;
        }

        internal static Dictionary<int, bool> ReportsEnabledConverters(IDataReader reader)
        {
            var statuses = new Dictionary<int, bool>();

            while (reader.Read())
            {
                // A null is_enabled is stored as false; a later row for the same template wins.
                statuses[ToInt(reader, "template_id").GetValueOrDefault()] = reader.GetBooleanNullable("is_enabled").GetValueOrDefault();
            }

            return statuses;
        }

        internal static IEnumerable<string> GetReportTemplateDevices(IDataReader reader)
        {
            var deviceIds = new List<string>();

            while (reader.Read())
            {
                // A null device_id is kept as a null entry in the list.
                deviceIds.Add(reader.GetStringNullable("device_id"));
            }

            return deviceIds;
        }

        internal static IEnumerable<int> GetReportTemplateViews(IDataReader reader)
        {
            var viewIds = new List<int>();

            while (reader.Read())
            {
                // A null view_id is added as 0.
                viewIds.Add(ToInt(reader, "view_id").GetValueOrDefault());
            }

            return viewIds;
        }

        /// <summary>
        /// Reads the current row only; SelectMultiple advances the reader.
        /// </summary>
        internal static string GetEmailRecipients(IDataReader reader)
        {
            // "Recipient" is the column name the query returns; a database null gives null.
            return reader.GetStringNullable("Recipient");
        }

        internal static IDictionary<int, TemplateNames> GetReportTemplateNames(IDataReader reader)
        {
            var names = new Dictionary<int, TemplateNames>();

            while (reader.Read())
            {
                // Both names may be null; a later row for the same template id replaces the
                // earlier one.
                names[ToInt(reader, "template_id").GetValueOrDefault()] = new TemplateNames
                {
                    TemplateName = reader.GetStringNullable("template_name"),
                    ReportName = reader.GetStringNullable("report_name")
                };
            }

            return names;
        }

        #endregion

        #region Reports

        /// <summary>
        /// Builds one Report per row through FillReport, in the query's order.
        /// </summary>
        internal static IEnumerable<Report> GetReports(IDataReader reader)
        {
            var reports = new List<Report>();

            while (reader.Read())
            {
                var report = new Report();
                FillReport(reader, report);
                reports.Add(report);
            }

            return reports;
        }

        /// <summary>
        /// Returns null when the report does not exist. The details stored with the report are
        /// completed with the template's next run and range, which the query reads from the
        /// template row.
        /// </summary>
        internal static ReportDetails GetReportDetails(IDataReader reader)
        {
            // Only one row is read; a report id that matches nothing gives null, not an empty
            // object.
            if (!reader.Read())
            {
                return null;
            }

            var report = new ReportDetails();
            FillReport(reader, report);
            // The template type is read from the joined template row, not from the report.
            report.TemplateType = reader.GetEnum<ReportTemplateType>("template_type");

            var json = reader.GetStringNullable("json_details");
            // Blank json_details, or JSON that parses to null, falls back to empty details, so
            // Details is set before the next steps assign into it.
            report.Details = string.IsNullOrWhiteSpace(json)
                ? new ReportDetailInformation()
                : json.CreateFromJsonString<ReportDetailInformation>() ?? new ReportDetailInformation();

            // The template's next run replaces the stored value only when the template has one; a
            // null leaves the stored value in place.
            var nextReportDate = reader.GetDateTimeNullable("next_report_date");
            if (nextReportDate.HasValue)
            {
                report.Details.NextReportDate = nextReportDate;
            }

            // Range parameters saved in the JSON win; the template's range columns fill in only
            // when the JSON had none.
            if (report.Details.RangeParameters == null)
            {
                report.Details.RangeParameters = GetRangeParameters(reader);
            }

            return report;
        }

        /// <summary>
        /// Shared by GetReports and GetReportDetails so both read the same report columns from the
        /// current row; it does not call Read.
        /// </summary>
        private static void FillReport(IDataReader reader, Report report)
        {
            report.Id = ToInt(reader, "report_id").GetValueOrDefault();
            report.Name = reader.GetStringNullable("report_name");
            report.TemplateId = ToInt(reader, "report_template_id").GetValueOrDefault();
            report.TemplateName = reader.GetStringNullable("report_template_name");
            report.PriorityFlag = reader.GetEnum<ReportPriorityFlag>("priority_flag");
            // FileSize stays nullable, so an unknown size remains null.
            report.FileSize = ToLong(reader, "file_size");
            report.FileFormat = reader.GetEnum<ReportFileFormat>("file_format");
            // A null generated_time becomes DateTime.MinValue.
            report.GeneratedDateTime = reader.GetDateTimeNullable("generated_time").GetValueOrDefault();
            report.CreatorUserId = ToInt(reader, "creator_user_id").GetValueOrDefault();
            report.UniqueFileIdentifier = reader.GetStringNullable("unique_file_id");
            // Here source_count is read as a long and a null becomes 0, while the template rows
            // read it as an int.
            report.SourceData = new ReportSourceData
            {
                SourceType = reader.GetEnum<ReportSourceType>("source_type"),
                SourceCount = ToLong(reader, "source_count").GetValueOrDefault()
            };
            report.Result = reader.GetEnum<GenerationStatus>("result");
        }

        #endregion

        #region Device reports

        /// <summary>
        /// One CounterReport per row. Counter columns stay nullable through ToLong, so a missing
        /// counter is null rather than 0, while rank falls back to 0.
        /// </summary>
        internal static IEnumerable<CounterReport> GetCountersReport(IDataReader reader)
        {
            var reports = new List<CounterReport>();

            while (reader.Read())
            {
                reports.Add(new CounterReport
                {
                    Rank = ToLong(reader, "rank").GetValueOrDefault(),
                    DeviceId = reader.GetStringNullable("deviceId"),
                    IpAddress = GetAgentInformation(reader),
                    SerialNumber = reader.GetStringNullable("serial_number"),
                    HostName = reader.GetStringNullable("host_name"),
                    AssetNumber = reader.GetStringNullable("asset_number"),
                    BrandName = reader.GetStringNullable("oem_brand_name"),
                    EquipmentID = reader.GetStringNullable("equipment_id"),
                    MacAddress = reader.GetStringNullable("mac_address"),
                    ModelName = reader.GetStringNullable("model_name"),
                    SysLocation = reader.GetStringNullable("sys_location"),
                    Description = reader.GetStringNullable("description"),
                    Tag = reader.GetStringNullable("tag"),
                    DiscoveredOn = reader.GetDateTimeNullable("discovered_on").GetValueOrDefault(),
                    CounterAddedTime = reader.GetDateTimeNullable("added_time"),
                    CopierBlackAndWhite = ToLong(reader, "copier_black_and_white"),
                    CopierFullColor = ToLong(reader, "copier_full_color"),
                    CopierFullColorLow = ToLong(reader, "copier_full_color_low"),
                    CopierFullColorMiddle = ToLong(reader, "copier_full_color_middle"),
                    CopierFullColorHigh = ToLong(reader, "copier_full_color_high"),
                    CopierSingleColor = ToLong(reader, "copier_single_color"),
                    PrinterBlackAndWhite = ToLong(reader, "printer_black_and_white"),
                    PrinterFullColor = ToLong(reader, "printer_full_color"),
                    PrinterFullColorLow = ToLong(reader, "printer_full_color_low"),
                    PrinterFullColorMiddle = ToLong(reader, "printer_full_color_middle"),
                    PrinterFullColorHigh = ToLong(reader, "printer_full_color_high"),
                    FaxBlackAndWhite = ToLong(reader, "fax_black_and_white"),
                    TotalTotal = ToLong(reader, "total_total"),
                    A3BlackAndWhite = ToLong(reader, "a3_black_and_white"),
                    A3FullColor = ToLong(reader, "a3_full_color"),
                    A3FullColorLow = ToLong(reader, "a3_full_color_low"),
                    A3FullColorMiddle = ToLong(reader, "a3_full_color_middle"),
                    A3FullColorHigh = ToLong(reader, "a3_full_color_high"),
                    A3SingleColor = ToLong(reader, "a3_single_color"),
                    A3Total = ToLong(reader, "a3_total"),
                    B4BlackAndWhite = ToLong(reader, "b4_black_and_white"),
                    B4FullColor = ToLong(reader, "b4_full_color"),
                    B4FullColorLow = ToLong(reader, "b4_full_color_low"),
                    B4FullColorMiddle = ToLong(reader, "b4_full_color_middle"),
                    B4FullColorHigh = ToLong(reader, "b4_full_color_high"),
                    B4SingleColor = ToLong(reader, "b4_single_color"),
                    B4Total = ToLong(reader, "b4_total"),
                    A4BlackAndWhite = ToLong(reader, "a4_black_and_white"),
                    A4FullColor = ToLong(reader, "a4_full_color"),
                    A4FullColorLow = ToLong(reader, "a4_full_color_low"),
                    A4FullColorMiddle = ToLong(reader, "a4_full_color_middle"),
                    A4FullColorHigh = ToLong(reader, "a4_full_color_high"),
                    A4SingleColor = ToLong(reader, "a4_single_color"),
                    A4Total = ToLong(reader, "a4_total"),
                    B5BlackAndWhite = ToLong(reader, "b5_black_and_white"),
                    B5FullColor = ToLong(reader, "b5_full_color"),
                    B5FullColorLow = ToLong(reader, "b5_full_color_low"),
                    B5FullColorMiddle = ToLong(reader, "b5_full_color_middle"),
                    B5FullColorHigh = ToLong(reader, "b5_full_color_high"),
                    B5SingleColor = ToLong(reader, "b5_single_color"),
                    B5Total = ToLong(reader, "b5_total"),
                    A5BlackAndWhite = ToLong(reader, "a5_black_and_white"),
                    A5FullColor = ToLong(reader, "a5_full_color"),
                    A5FullColorLow = ToLong(reader, "a5_full_color_low"),
                    A5FullColorMiddle = ToLong(reader, "a5_full_color_middle"),
                    A5FullColorHigh = ToLong(reader, "a5_full_color_high"),
                    A5SingleColor = ToLong(reader, "a5_single_color"),
                    A5Total = ToLong(reader, "a5_total"),
                    FolioBlackAndWhite = ToLong(reader, "folio_black_and_white"),
                    FolioFullColor = ToLong(reader, "folio_full_color"),
                    FolioFullColorLow = ToLong(reader, "folio_full_color_low"),
                    FolioFullColorMiddle = ToLong(reader, "folio_full_color_middle"),
                    FolioFullColorHigh = ToLong(reader, "folio_full_color_high"),
                    FolioSingleColor = ToLong(reader, "folio_single_color"),
                    FolioTotal = ToLong(reader, "folio_total"),
                    LedgerBlackAndWhite = ToLong(reader, "ledger_black_and_white"),
                    LedgerFullColor = ToLong(reader, "ledger_full_color"),
                    LedgerFullColorLow = ToLong(reader, "ledger_full_color_low"),
                    LedgerFullColorMiddle = ToLong(reader, "ledger_full_color_middle"),
                    LedgerFullColorHigh = ToLong(reader, "ledger_full_color_high"),
                    LedgerSingleColor = ToLong(reader, "ledger_single_color"),
                    LedgerTotal = ToLong(reader, "ledger_total"),
                    LegalBlackAndWhite = ToLong(reader, "legal_black_and_white"),
                    LegalFullColor = ToLong(reader, "legal_full_color"),
                    LegalFullColorLow = ToLong(reader, "legal_full_color_low"),
                    LegalFullColorMiddle = ToLong(reader, "legal_full_color_middle"),
                    LegalFullColorHigh = ToLong(reader, "legal_full_color_high"),
                    LegalSingleColor = ToLong(reader, "legal_single_color"),
                    LegalTotal = ToLong(reader, "legal_total"),
                    LetterBlackAndWhite = ToLong(reader, "letter_black_and_white"),
                    LetterFullColor = ToLong(reader, "letter_full_color"),
                    LetterFullColorLow = ToLong(reader, "letter_full_color_low"),
                    LetterFullColorMiddle = ToLong(reader, "letter_full_color_middle"),
                    LetterFullColorHigh = ToLong(reader, "letter_full_color_high"),
                    LetterSingleColor = ToLong(reader, "letter_single_color"),
                    LetterTotal = ToLong(reader, "letter_total"),
                    StatementBlackAndWhite = ToLong(reader, "statement_black_and_white"),
                    StatementFullColor = ToLong(reader, "statement_full_color"),
                    StatementFullColorLow = ToLong(reader, "statement_full_color_low"),
                    StatementFullColorMiddle = ToLong(reader, "statement_full_color_middle"),
                    StatementFullColorHigh = ToLong(reader, "statement_full_color_high"),
                    StatementSingleColor = ToLong(reader, "statement_single_color"),
                    StatementTotal = ToLong(reader, "statement_total"),
                    Banner1BlackAndWhite = ToLong(reader, "banner1_black_and_white"),
                    Banner1FullColor = ToLong(reader, "banner1_full_color"),
                    Banner1FullColorLow = ToLong(reader, "banner1_full_color_low"),
                    Banner1FullColorMiddle = ToLong(reader, "banner1_full_color_middle"),
                    Banner1FullColorHigh = ToLong(reader, "banner1_full_color_high"),
                    Banner1SingleColor = ToLong(reader, "banner1_single_color"),
                    Banner1Total = ToLong(reader, "banner1_total"),
                    Banner2BlackAndWhite = ToLong(reader, "banner2_black_and_white"),
                    Banner2FullColor = ToLong(reader, "banner2_full_color"),
                    Banner2FullColorLow = ToLong(reader, "banner2_full_color_low"),
                    Banner2FullColorMiddle = ToLong(reader, "banner2_full_color_middle"),
                    Banner2FullColorHigh = ToLong(reader, "banner2_full_color_high"),
                    Banner2SingleColor = ToLong(reader, "banner2_single_color"),
                    Banner2Total = ToLong(reader, "banner2_total"),
                    Other1BlackAndWhite = ToLong(reader, "other1_black_and_white"),
                    Other1FullColor = ToLong(reader, "other1_full_color"),
                    Other1FullColorLow = ToLong(reader, "other1_full_color_low"),
                    Other1FullColorMiddle = ToLong(reader, "other1_full_color_middle"),
                    Other1FullColorHigh = ToLong(reader, "other1_full_color_high"),
                    Other1SingleColor = ToLong(reader, "other1_single_color"),
                    Other1Total = ToLong(reader, "other1_total"),
                    Other2BlackAndWhite = ToLong(reader, "other2_black_and_white"),
                    Other2FullColor = ToLong(reader, "other2_full_color"),
                    Other2FullColorLow = ToLong(reader, "other2_full_color_low"),
                    Other2FullColorMiddle = ToLong(reader, "other2_full_color_middle"),
                    Other2FullColorHigh = ToLong(reader, "other2_full_color_high"),
                    Other2SingleColor = ToLong(reader, "other2_single_color"),
                    Other2Total = ToLong(reader, "other2_total"),
                    SimplexTotal = ToLong(reader, "simplex_total"),
                    DuplexOneSided = ToLong(reader, "duplex_one_side"),
                    DuplexTwoSided = ToLong(reader, "duplex_two_side"),
                    DuplexTotal = ToLong(reader, "duplex_total"),
                    OneInOneTotal = ToLong(reader, "oneinone_total"),
                    TwoInOneTotal = ToLong(reader, "twoinone_total"),
                    FourInOneTotal = ToLong(reader, "fourinone_total"),
                    CopierTotalScaned = ToLong(reader, "copier_total_scaned"),
                    FaxTotalScaned = ToLong(reader, "fax_total_scaned"),
                    OtherTotalScaned = ToLong(reader, "other_total_scaned"),
                    TotalBlackWhiteResult = ToLong(reader, "total_black_white"),
                    TotalCopierPagesResult = ToLong(reader, "total_copier"),
                    TotalFullColorResult = ToLong(reader, "total_full_color"),
                    FullColorPrintedPagesLevel1 = ToLong(reader, "full_color_level1"),
                    FullColorPrintedPagesLevel2 = ToLong(reader, "full_color_level2"),
                    FullColorPrintedPagesLevel3 = ToLong(reader, "full_color_level3"),
                    TotalSingleColorResult = ToLong(reader, "total_single_color"),
                    TotalPrintedPagesResult = ToLong(reader, "total_printed"),
                    TotalScannedPagesResult = ToLong(reader, "total_scanned")
                });
            }

            // An empty result gives an empty list, never null.
            return reports;
        }

        /// <summary>
        /// One PropertiesReport per row, combining device facts, totals, firmware and toner levels.
        /// Counts, memory, speed and flags stay nullable.
        /// </summary>
        internal static IEnumerable<PropertiesReport> GetPropertiesReport(IDataReader reader)
        {
            var reports = new List<PropertiesReport>();

            while (reader.Read())
            {
                reports.Add(new PropertiesReport
                {
                    DeviceId = reader.GetStringNullable("device_id"),
                    IpAddress = GetAgentInformation(reader),
                    SerialNumber = reader.GetStringNullable("serial_number"),
                    BrandName = reader.GetStringNullable("oem_brand_name"),
                    ModelName = reader.GetStringNullable("model_name"),
                    PrintSpeed = ToInt(reader, "print_speed"),
                    EquipmentId = reader.GetStringNullable("equipment_id"),
                    IsColor = reader.GetBooleanNullable("color_mono"),
                    IsSupportDuplex = reader.GetBooleanNullable("support_duplexer"),
                    TotalMemory = ToInt(reader, "total_memory"),
                    IsSupportHddSsd = reader.GetBooleanNullable("support_hdd_ssd"),
                    IsSupportStaple = reader.GetBooleanNullable("support_staple"),
                    IsSupportPunch = reader.GetBooleanNullable("support_punch"),
                    HostName = reader.GetStringNullable("host_name"),
                    AssetNumber = reader.GetStringNullable("asset_number"),
                    MacAddress = reader.GetStringNullable("mac_address"),
                    SysLocation = reader.GetStringNullable("sys_location"),
                    Status = reader.IsDBNull(reader.GetOrdinal("status")) ? null : reader.GetEnum<DeviceStatus>("status").ToString(),
                    Description = reader.GetStringNullable("description"),
                    Tag = reader.GetStringNullable("tag"),
                    DiscoveredOn = reader.GetDateTimeNullable("discovered_on").GetValueOrDefault(),
                    TotalTotal = ToLong(reader, "total_total"),
                    TotalBlackWhiteResult = ToLong(reader, "total_black_white"),
                    TotalSingleColorResult = ToLong(reader, "total_single_color"),
                    TotalFullColorResult = ToLong(reader, "total_full_color"),
                    TotalPrintedPagesResult = ToLong(reader, "total_printed"),
                    TotalCopierPagesResult = ToLong(reader, "total_copier"),
                    FaxBlackAndWhite = ToLong(reader, "fax_black_and_white"),
                    FullColorPrintedPagesLevel1 = ToLong(reader, "full_color_level1"),
                    FullColorPrintedPagesLevel2 = ToLong(reader, "full_color_level2"),
                    FullColorPrintedPagesLevel3 = ToLong(reader, "full_color_level3"),
                    TotalScannedPagesResult = ToLong(reader, "total_scanned"),
                    CopierTotalScaned = ToLong(reader, "copier_total_scaned"),
                    FaxTotalScaned = ToLong(reader, "fax_total_scaned"),
                    OtherTotalScaned = ToLong(reader, "other_total_scaned"),
                    A3Total = ToLong(reader, "a3_total"),
                    A4Total = ToLong(reader, "a4_total"),
                    A5Total = ToLong(reader, "a5_total"),
                    B4Total = ToLong(reader, "b4_total"),
                    B5Total = ToLong(reader, "b5_total"),
                    FolioTotal = ToLong(reader, "folio_total"),
                    LedgerTotal = ToLong(reader, "ledger_total"),
                    LegalTotal = ToLong(reader, "legal_total"),
                    LetterTotal = ToLong(reader, "letter_total"),
                    StatementTotal = ToLong(reader, "statement_total"),
                    Banner1Total = ToLong(reader, "banner1_total"),
                    Banner2Total = ToLong(reader, "banner2_total"),
                    Other1Total = ToLong(reader, "other1_total"),
                    Other2Total = ToLong(reader, "other2_total"),
                    DuplexOneSided = ToLong(reader, "duplex_one_side"),
                    DuplexTwoSided = ToLong(reader, "duplex_two_side"),
                    OneInOneTotal = ToLong(reader, "oneinone_total"),
                    TwoInOneTotal = ToLong(reader, "twoinone_total"),
                    FourInOneTotal = ToLong(reader, "fourinone_total"),
                    CounterAddedTime = reader.GetDateTimeNullable("counter_added_time"),
                    SystemFirmware = reader.GetStringNullable("system_firmware"),
                    EngineFirmware = reader.GetStringNullable("engine_firmware"),
                    FaxFirmwarePort1 = reader.GetStringNullable("fax_firmware_port1"),
                    FaxFirmwarePort2 = reader.GetStringNullable("fax_firmware_port2"),
                    NicFirmware = reader.GetStringNullable("nic_firmware"),
                    ScannerFirmware = reader.GetStringNullable("scanner_firmware"),
                    PanelFirmware = reader.GetStringNullable("panel_firmware"),
                    HyPasFirmware = reader.GetStringNullable("hypas_emd_firmware"),
                    BrowserFirmware = reader.GetStringNullable("browser_firmware"),
                    Black = ToInt(reader, "toner_level_black"),
                    Cyan = ToInt(reader, "toner_level_cyan"),
                    Yellow = ToInt(reader, "toner_level_yellow"),
                    Magenta = ToInt(reader, "toner_level_magenta"),
                    TonerAddedTime = reader.GetDateTimeNullable("toner_added_time")
                });
            }

            return reports;
        }

        /// <summary>
        /// One ErrorsReport per row, with the device facts and one count per alert kind.
        /// </summary>
        internal static IEnumerable<ErrorsReport> GetErrorsReport(IDataReader reader)
        {
            var reports = new List<ErrorsReport>();

            while (reader.Read())
            {
                reports.Add(new ErrorsReport
                {
                    Rank = ToLong(reader, "rank").GetValueOrDefault(),
                    DeviceId = reader.GetStringNullable("device_id"),
                    IpAddress = GetAgentInformation(reader),
                    SerialNumber = reader.GetStringNullable("serial_number"),
                    HostName = reader.GetStringNullable("host_name"),
                    AssetNumber = reader.GetStringNullable("asset_number"),
                    BrandName = reader.GetStringNullable("oem_brand_name"),
                    EquipmentID = reader.GetStringNullable("equipment_id"),
                    MacAddress = reader.GetStringNullable("mac_address"),
                    ModelName = reader.GetStringNullable("model_name"),
                    SysLocation = reader.GetStringNullable("sys_location"),
                    Description = reader.GetStringNullable("description"),
                    Tag = reader.GetStringNullable("tag"),
                    DiscoveredOn = reader.GetDateTimeNullable("discovered_on").GetValueOrDefault(),
                    PaperJamCount = ToInt(reader, "paper_jam_cnt").GetValueOrDefault(),
                    CoverOpenCount = ToInt(reader, "cover_open_cnt").GetValueOrDefault(),
                    TonerLowCount = ToInt(reader, "toner_low_cnt").GetValueOrDefault(),
                    TonerEmptyCount = ToInt(reader, "toner_empty_cnt").GetValueOrDefault(),
                    LowPaperCount = ToInt(reader, "low_paper_cnt").GetValueOrDefault(),
                    NoPaperCount = ToInt(reader, "no_paper_cnt").GetValueOrDefault(),
                    WasteTonerAlmostFullCount = ToInt(reader, "waste_toner_almost_full_cnt").GetValueOrDefault(),
                    WasteTonerFullCount = ToInt(reader, "waste_toner_full_cnt").GetValueOrDefault(),
                    CallForServiceCount = ToInt(reader, "call_for_service_cnt").GetValueOrDefault(),
                    MkChangeCount = ToInt(reader, "mk_change_cnt").GetValueOrDefault()
                });
            }

            return reports;
        }

        /// <summary>
        /// The toner colour is returned by name, e.g. "Black", which is what the colour filter
        /// compares with. A device without prediction rows gives one row with no toner.
        /// </summary>
        internal static IEnumerable<TonersReport> GetTonersReport(IDataReader reader)
        {
            var reports = new List<TonersReport>();

            while (reader.Read())
            {
                // toner_color arrives as a number and is cast to TonerColor; a number with no
                // named member gives its digits as text from Enum.ToString.
                var tonerColor = ToInt(reader, "toner_color");
                // The level is passed on as text, and a null level stays null.
                var tonerLevel = ToInt(reader, "toner_level");

                reports.Add(new TonersReport
                {
                    DeviceId = reader.GetStringNullable("device_id"),
                    ModelName = reader.GetStringNullable("model_name"),
                    SerialNumber = reader.GetStringNullable("serial_number"),
                    AssetNumber = reader.GetStringNullable("asset_number"),
                    IpAddress = GetAgentInformation(reader),
                    Tag = reader.GetStringNullable("tag"),
                    SysLocation = reader.GetStringNullable("sys_location"),
                    Toner = tonerColor.HasValue ? ((TonerColor)tonerColor.Value).ToString() : null,
                    Level = tonerLevel?.ToString(),
                    DateOfEmpty = reader.GetDateTimeNullable("date_of_empty"),
                    DateOfLow = reader.GetDateTimeNullable("date_of_low"),
                    TonerAddedTime = reader.GetDateTimeNullable("added_time")
                });
            }

            return reports;
        }

        /// <summary>
        /// Pairs each device id with its color capability; a null capability stays null.
        /// </summary>
        internal static IEnumerable<Tuple<string, bool?>> GetDevicesCapability(IDataReader reader)
        {
            // Rows keep the query's order, and a device listed twice appears twice.
            var capabilities = new List<Tuple<string, bool?>>();

            while (reader.Read())
            {
                // A null color_mono stays null rather than becoming false.
                capabilities.Add(Tuple.Create(reader.GetStringNullable("device_id"), reader.GetBooleanNullable("color_mono")));
            }

            return capabilities;
        }

        /// <summary>
        /// One entry per device; the tags of a device with several tags are joined with ", ".
        /// </summary>
        internal static IDictionary<string, ReportDeviceInfo> GetReportDeviceInfo(IDataReader reader)
        {
            // Results are keyed by device_id, so several rows for one device collapse into one
            // entry.
            var devices = new Dictionary<string, ReportDeviceInfo>();

            while (reader.Read())
            {
                var deviceId = reader.GetStringNullable("device_id");
                var tag = reader.GetStringNullable("tag");

                // Only the first row of a device sets its other fields; later rows add tags only.
                // For example, rows (d1, "A"), (d1, "B"), (d1, null) give DeviceTags "A, B".
                if (devices.TryGetValue(deviceId, out var device))
                {
                    if (!string.IsNullOrEmpty(tag))
                    {
                        // When the first row had no tag, the next non-empty tag starts the list
                        // without a leading separator.
                        device.DeviceTags = string.IsNullOrEmpty(device.DeviceTags) ? tag : device.DeviceTags + ", " + tag;
                    }

                    continue;
                }

                devices.Add(deviceId, new ReportDeviceInfo
                {
                    DeviceId = deviceId,
                    ModelName = reader.GetStringNullable("model_name"),
                    IpAddress = GetAgentInformation(reader),
                    HostName = reader.GetStringNullable("host_name"),
                    SerialNumber = reader.GetStringNullable("serial_number"),
                    Location = reader.GetStringNullable("sys_location"),
                    DeviceTags = tag
                });
            }

            return devices;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A null is_local_device_agent reads as false. Every converter that calls this needs
        /// ip_address and is_local_device_agent in its query.
        /// </summary>
        private static DeviceAgentInformation GetAgentInformation(IDataReader reader)
        {
            return new DeviceAgentInformation
            {
                IpAddress = reader.GetStringNullable("ip_address"),
                IsLocalDeviceAgent = reader.GetBooleanNullable("is_local_device_agent").GetValueOrDefault()
            };
        }

        private static ReportScheduleSettings GetScheduleSettings(IDataReader reader)
        {
            var json = reader.GetStringNullable("schedule_settings");

            // Blank or whitespace-only text gives null; anything else is parsed as JSON.
            return string.IsNullOrWhiteSpace(json) ? null : json.CreateFromJsonString<ReportScheduleSettings>();
        }

        /// <summary>
        /// Builds the range from the template's range columns; the day parameters are set only
        /// when one of them has a value.
        /// </summary>
        private static ReportRangeParameters GetRangeParameters(IDataReader reader)
        {
            // GetEnumNullable keeps a null selected_days as null.
            var selectedDays = reader.GetEnumNullable<SelectedDayOfWeek>("selected_days");
            var dayStartTime = ToInt(reader, "day_start_time");
            var dayEndTime = ToInt(reader, "day_end_time");

            return new ReportRangeParameters
            {
                StartDateTime = reader.GetDateTimeNullable("start_date_time"),
                EndDateTime = reader.GetDateTimeNullable("end_date_time"),
                StartDaysBefore = ToInt(reader, "start_days_before"),
                DaysParameters = selectedDays.HasValue || dayStartTime.HasValue || dayEndTime.HasValue
                    ? new DaysRangeParameters { SelectedDays = selectedDays, DayStartTime = dayStartTime, DayEndTime = dayEndTime }
                    : null
            };
        }

        /// <summary>
        /// Converts whatever integer type the engine returns (for example a Firebird BIGINT
        /// count or a SQL Server int).
        /// </summary>
        private static int? ToInt(IDataReader reader, string column)
        {
            // The indexer looks the column up by name, so every column passed here must be in the
            // query's select list.
            var value = reader[column];
            // Convert.ToInt32 accepts the engine's short, long or decimal values and throws
            // OverflowException when a value is outside the int range.
            return value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
        }

        private static long? ToLong(IDataReader reader, string column)
        {
            var value = reader[column];
            // Same as ToInt, for 64-bit counts.
            return value == DBNull.Value ? (long?)null : Convert.ToInt64(value);
        }

        private static long? ToMilliseconds(DateTime? value)
        {
            // A null date stays null; DateTimeUtil converts any other date to milliseconds.
            return value.HasValue ? DateTimeUtil.DateTimeToMilliSec(value.Value) : (long?)null;
        }

        #endregion
    }
}
