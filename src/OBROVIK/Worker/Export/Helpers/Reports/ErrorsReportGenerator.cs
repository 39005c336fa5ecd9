/*
 * Supplies error report entries to the base report generator for its device ids over the optional
 * start and end period. ToList materialises them, so the query results are fully read before the
 * method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.Reports;

namespace OBROVIK.Worker.Export.Helpers.Reports
{
    internal class ErrorsReportGenerator : ReportGenerator<ErrorsReport>
    {
        public ErrorsReportGenerator(IEnumerable<string> deviceIds) : base(deviceIds) {}

        protected override IEnumerable<ErrorsReport> GetEntriesFromDb(string dateFormat, DateTime? startTime, DateTime? endTime)
        {
            return reportsDataAccess.GetErrorsReportProperties(deviceIds, DatabaseParameters(startTime, endTime)).ToList();
        }
    }
}
