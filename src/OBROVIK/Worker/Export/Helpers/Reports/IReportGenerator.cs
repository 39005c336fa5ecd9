/*
 * Contract for rendering a report as bytes in a file format, with date format, locale and optional
 * time range.
 */
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using System;

namespace OBROVIK.Worker.Export.Helpers.Reports
{
    interface IReportGenerator
    {
        byte[] GenerateReport(ReportFileFormat fileFormat, string dateFormat, string locale, DateTime? startTime, DateTime? endTime);
    }
}
