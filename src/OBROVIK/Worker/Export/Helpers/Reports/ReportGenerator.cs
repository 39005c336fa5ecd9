/*
 * Base for device report generators. A subclass supplies typed rows for a time range and may
 * rewrite them for a locale, and GenerateReport then writes them as CSV or PDF bytes. The CSV path
 * reflects over T's public instance properties, localizes each name as a header key and formats
 * dates with the caller's pattern. The PDF path reuses the shared landscape report setup and
 * leaves column building to PdfGridColumnBuilder. The reports data access is resolved from the IoC
 * container when each instance is created.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using PdfRpt.Core.Contracts;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Export.Helpers.ExportWorkers;

namespace OBROVIK.Worker.Export.Helpers.Reports
{
    /// <summary>
    /// Reads the report rows of the devices and writes them as CSV or PDF, one column per public
    /// property of T with its localized header; DeviceId is never shown, Rank comes first.
    /// </summary>
    internal abstract class ReportGenerator<T> : IReportGenerator where T : class
    {
        /// <summary>
        /// Matched against property names by reflection, so renaming these properties on a report
        /// type changes column order or visibility here.
        /// </summary>
        private const string RankProperty = "Rank";
        private const string DeviceIdProperty = "DeviceId";

        protected readonly IReportsDataAccess reportsDataAccess = IoC.Instance().Get<IReportsDataAccess>();
        protected readonly IEnumerable<string> deviceIds;

        protected ReportGenerator(IEnumerable<string> deviceIds)
        {
            this.deviceIds = deviceIds;
        }

        protected abstract IEnumerable<T> GetEntriesFromDb(string dateFormat, DateTime? startTime, DateTime? endTime);

        /// <summary>
        /// Turns stored values into display values before they are written.
        /// </summary>
        protected virtual void ConvertEntriesBeforeExport(IEnumerable<T> entries, string locale)
        {
        }

        /// <summary>
        /// The time range of the rows, any day and any hour of it.
        /// </summary>
        protected static GetEntriesFromDatabaseParameters DatabaseParameters(DateTime? startTime, DateTime? endTime)
        {
            // ORs every SelectedDayOfWeek member into one mask so no weekday is filtered out.
            var allDays = Enum.GetValues(typeof(SelectedDayOfWeek)).Cast<SelectedDayOfWeek>().Aggregate((days, day) => days | day);
            // Zero to one day covers the whole daily window, so only the start and end times bound
            // the rows.
            return new GetEntriesFromDatabaseParameters(startTime, endTime, allDays, TimeSpan.Zero, TimeSpan.FromDays(1));
        }

        public byte[] GenerateReport(ReportFileFormat fileFormat, string dateFormat, string locale, DateTime? startTime, DateTime? endTime)
        {
            // Materialized once, so the conversion hook works on the same objects that are then
            // written.
            var entries = GetEntriesFromDb(dateFormat, startTime, endTime).ToList();
            ConvertEntriesBeforeExport(entries, locale);

            switch (fileFormat)
            {
                case ReportFileFormat.CSV:
                    return GenerateCsv(entries, dateFormat, locale);
                case ReportFileFormat.PDF:
                    return GeneratePdf(entries, locale);
                default:
                    // Formats other than CSV and PDF throw instead of returning empty content.
                    throw new NotSupportedException($"Reports are not generated as {fileFormat}");
            }
        }

        private static byte[] GenerateCsv(IEnumerable<T> entries, string dateFormat, string locale)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(locale);
            // Rank is moved first; OrderBy is stable, so the other properties keep the order
            // GetProperties returns them in.
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.Name != DeviceIdProperty)
                .OrderBy(property => property.Name == RankProperty ? 0 : 1)
                .ToList();

            using (var stream = new MemoryStream())
            {
                // The writer must be disposed before ToArray so its buffer is flushed, and ToArray
                // still works after the stream is closed; UTF8Encoding(true) writes a byte order
                // mark first.
                using (var writer = new StreamWriter(stream, new UTF8Encoding(true)))
                {
                    writer.WriteCsvRow(properties.Select(property => localizer.Localize(ReportFormatHelper.GetResourceKey(property.Name))));
                    foreach (var entry in entries)
                    {
                        writer.WriteCsvRow(properties.Select(property => FormatValue(property.GetValue(entry), dateFormat)));
                    }
                }

                return stream.ToArray();
            }
        }

        private static string FormatValue(object value, string dateFormat)
        {
            // Dates use the caller's pattern with the invariant culture, other values use
            // ToString, and a null value becomes an empty cell.
            return value is DateTime date ? date.ToString(dateFormat, CultureInfo.InvariantCulture) : value?.ToString();
        }

        private static byte[] GeneratePdf(IEnumerable<T> entries, string locale)
        {
            // Only the title is set here, from the type name; the locale reaches only the column
            // headers.
            return PdfExportWorker.CreateReport(new DocumentMetadata { Title = typeof(T).Name })
                .MainTableDataSource(dataSource => dataSource.StronglyTypedList(entries))
                .MainTableColumns(columns => new PdfGridColumnBuilder(locale).AddPdfColumns(columns, typeof(T)))
                .MainTableEvents(events => events.DataSourceIsEmpty(string.Empty))
                .GenerateAsByteArray();
        }
    }
}
