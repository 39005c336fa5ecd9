/*
 * Runs the export and report sub-operations. ExportView and ExportDevicesWithColumnsView load
 * device rows for the requested columns, ClassUtil turns them into an ExportModel, and a CSV or
 * PDF worker writes it. GenerateReport resolves a template's devices and time range, picks a
 * report generator and writes the bytes. Each successful path stores the file through the file
 * storage helper, blocking on its task, and returns an OK result carrying the file id.
 * GenerateReport also records a report entry and marks the template successful.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Options;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.Enums;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Resources;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Export.Helpers;
using OBROVIK.Worker.Export.Helpers.Converters;
using OBROVIK.Worker.Export.Helpers.ExportWorkers;
using OBROVIK.Worker.Export.Helpers.Reports;

namespace OBROVIK.Worker.Export.Services
{
    /// <summary>
    /// Writes the devices of a view, of a device list or of a report template to a file, stores
    /// it in the file storage and answers with its unique file id under the sub-operation's name.
    /// </summary>
    public class ExportService : IExportService
    {
        /// <summary>
        /// Date pattern handed to report generators for date cells.
        /// </summary>
        private const string ReportDateFormat = "yyyy-MM-dd HH:mm:ss";
        private const string DevicesExportName = "Devices";

        private readonly IViewDataAccess viewDataAccess;
        private readonly IDeviceDataAccess deviceDataAccess;
        private readonly IReportsDataAccess reportsDataAccess;
        private readonly IResourceManager resourceManager;
        /// <summary>
        /// Taken from the application settings and passed to every view lookup.
        /// </summary>
        private readonly FeatureSet featureSet;

        public ExportService(IViewDataAccess viewDataAccess, IDeviceDataAccess deviceDataAccess, IReportsDataAccess reportsDataAccess,
            IResourceManager resourceManager, IOptions<AppSettings> settings)
        {
            this.viewDataAccess = viewDataAccess;
            this.deviceDataAccess = deviceDataAccess;
            this.reportsDataAccess = reportsDataAccess;
            this.resourceManager = resourceManager;
            this.featureSet = settings.Value.FeatureSet;
        }

        public OperationExecutionResult ExportView(ExportViewParams exportViewParams)
        {
            var columns = exportViewParams.Columns;
            IEnumerable<DeviceRow> rows;
            // Deleted devices have no stored view, so they are read directly and Id is not used;
            // any other type needs a view id, and Id.Value throws when it is null.
            if (exportViewParams.ViewType == ViewType.DeletedDevices)
            {
                rows = deviceDataAccess.GetDeletedDevices(DbColumns(columns));
            }
            else
            {
                var view = viewDataAccess.GetView(exportViewParams.Id.Value, featureSet);
                if (view == null)
                {
                    return TaskResultHelper.GetErrorResult(SubOperationType.ExportView, OperationStatusInfo.Export_ViewNotFound);
                }

                // Requested columns take precedence; when none are given, the view's own columns
                // are used.
                columns = columns ?? view.Columns;
                rows = deviceDataAccess.GetDevicesForView(view, DbColumns(columns));
            }

            // Without a name, the file is named after the view type, for example
            // DeletedDevices.csv.
            return Export(SubOperationType.ExportView, exportViewParams.Name ?? exportViewParams.ViewType.ToString(), columns, rows,
                exportViewParams.ExportFormat, exportViewParams.ClientLocale);
        }

        public OperationExecutionResult ExportDevicesWithColumnsView(ExportDevicesWithColumns parameters, IEnumerable<string> deviceIds)
        {
            // Rows come only for the given device ids, and the file is always named Devices plus
            // the extension of the format.
            var rows = deviceDataAccess.GetDevicesColumns(deviceIds, DbColumns(parameters.Columns));
            return Export(SubOperationType.ExportDevicesWithColumns, DevicesExportName, parameters.Columns, rows,
                parameters.ExportFormat, parameters.ClientLocale);
        }

        /// <summary>
        /// Generates the template's report over its devices, or over the devices of its views,
        /// and records it with the template's other reports.
        /// </summary>
        public OperationExecutionResult GenerateReport(int templateId, string createdBy, string clientLocale)
        {
            var template = reportsDataAccess.GetTemplate(templateId);
            if (template == null)
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.ExportGenerateReport, OperationStatusInfo.Export_InvalidTemplateId);
            }

            // For view-based templates, each target id is parsed as a view id and the devices of
            // all those views are merged without duplicates; a missing view adds nothing, and a
            // non-numeric id makes int.Parse throw. Other templates list device ids directly.
            var deviceIds = template.SourceType == ReportSourceType.View
                ? template.TargetIds.SelectMany(viewId => ViewDeviceIds(int.Parse(viewId))).Distinct().ToList()
                : template.TargetIds.ToList();
            var (startTime, endTime) = GetRange(template.RangeType, template.RangeParameters);
            var content = CreateReportGenerator(template.ReportTemplateType, deviceIds)
                .GenerateReport(template.FileFormat, ReportDateFormat, clientLocale, startTime, endTime);

            // The file format maps to a MIME type, and that MIME type maps back to its extension
            // key.
            var extension = ContentTypeToFileExtensionConverter.Instance.GetKey(ReportFileToMimeFormatConverter.Instance.GetValue(template.FileFormat));
            var fileId = Store(new MemoryStream(content), $"{template.ReportName}.{extension}");

            // Recorded only after the file is stored; SourceCount counts the template's targets
            // (views or devices), not the resolved devices.
            reportsDataAccess.AddReport(new ReportDetails
            {
                Name = template.ReportName,
                TemplateId = templateId,
                TemplateName = template.TemplateName,
                UniqueFileIdentifier = fileId,
                FileFormat = template.FileFormat,
                FileSize = content.Length,
                GeneratedDateTime = DateTime.UtcNow,
                Result = GenerationStatus.Successful,
                TemplateType = template.ReportTemplateType,
                SourceData = new ReportSourceData { SourceType = template.SourceType, SourceCount = template.TargetIds.Count() },
                Details = new ReportDetailInformation
                {
                    RangeType = template.RangeType,
                    RangeParameters = template.RangeParameters,
                    ReportFrequency = template.ReportFrequency,
                    ReportScheduleSettings = template.ReportScheduleSettings,
                    LatestStatus = GenerationStatus.Successful,
                    SourceIds = template.TargetIds,
                    Recipients = template.Recepients,
                    LastRun = DateTime.UtcNow,
                    CreatedBy = createdBy
                }
            });
            // An exception above skips both the report record and this status update.
            UpdateTemplateStatus(templateId, GenerationStatus.Successful);

            return TaskResultHelper.GetOkResult(SubOperationType.ExportGenerateReport, fileId);
        }

        public void UpdateTemplateStatus(int templateId, GenerationStatus status)
        {
            reportsDataAccess.UpdateTemplateStatus(templateId, status);
        }

        private OperationExecutionResult Export(SubOperationType subOperationType, string name, IEnumerable<ColumnsTypes> columns,
            IEnumerable<DeviceRow> rows, ExportFormat exportFormat, string clientLocale)
        {
            var model = new ClassUtil(resourceManager).Convert(name, columns, rows, clientLocale);
            // Any format other than PDF is written as CSV.
            IExportWorker worker = exportFormat == ExportFormat.PDF ? new PdfExportWorker() : new CsvExportWorker();
            // The content stream is stored inside the using and disposed afterwards.
            using (var content = worker.GetContent(model))
            {
                var fileId = Store(content, $"{name}.{ClassUtil.ExportFormatConverter.GetValue(exportFormat)}");
                return TaskResultHelper.GetOkResult(subOperationType, fileId);
            }
        }

        private static string Store(Stream content, string fileName)
        {
            // Blocks on the async save through Result, so a storage failure surfaces as an
            // AggregateException.
            return FileStorageServiceHelper.SaveAsync(content, fileName, FileType.ApplicationReport).Result;
        }

        private static IEnumerable<string> DbColumns(IEnumerable<ColumnsTypes> columns)
        {
            // Columns without a database mapping are dropped, and columns that share a database
            // name yield it once.
            return columns.Where(ColumnIdToDbNameConverter.Map.ContainsKey).Select(column => ColumnIdToDbNameConverter.Map[column]).Distinct().ToList();
        }

        private IEnumerable<string> ViewDeviceIds(int viewId)
        {
            var view = viewDataAccess.GetView(viewId, featureSet);
            // An unknown view gives no devices instead of an error.
            return view == null ? Enumerable.Empty<string>() : deviceDataAccess.GetDeviceIdsForView(view);
        }

        private static IReportGenerator CreateReportGenerator(ReportTemplateType templateType, IEnumerable<string> deviceIds)
        {
            // Only counter and error-total templates have generators; any other type throws
            // NotSupportedException.
            switch (templateType)
            {
                case ReportTemplateType.DeviceCounters:
                    return new CountersReportGenerator(deviceIds);
                case ReportTemplateType.ErrorTotals:
                    return new ErrorsReportGenerator(deviceIds);
                default:
                    throw new NotSupportedException($"No report generator for {templateType}");
            }
        }

        /// <summary>
        /// The time range the template's range type names; the latest date has none.
        /// </summary>
        private static (DateTime?, DateTime?) GetRange(ReportRangeType rangeType, ReportRangeParameters parameters)
        {
            // All ranges are in UTC and end at now, except the previous month, which ends at the
            // current month's start; on the 15th, for example, it spans from the 1st of last month
            // to the 1st of this month.
            var now = DateTime.UtcNow;
            var monthStart = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
            switch (rangeType)
            {
                case ReportRangeType.LastXDAys:
                    // Missing parameters give zero days, so the range runs from now to now.
                    return (now.AddDays(-(parameters?.StartDaysBefore ?? 0)), now);
                case ReportRangeType.CurrentMonth:
                    return (monthStart, now);
                case ReportRangeType.PreviousMonth:
                    return (monthStart.AddMonths(-1), monthStart);
                case ReportRangeType.DateRange:
                    // Either end is null when the parameters are missing, leaving that side open.
                    return (parameters?.StartDateTime, parameters?.EndDateTime);
                default:
                    return (null, null);
            }
        }
    }
}
