/*
 * Supplies counter report entries to the base report generator, fetched for its device ids over
 * the period that DatabaseParameters builds from the optional start and end times.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Reports;

namespace OBROVIK.Worker.Export.Helpers.Reports
{
    class CountersReportGenerator : ReportGenerator<CounterReport>
    {
        public CountersReportGenerator(IEnumerable<string> deviceIds) : base(deviceIds) {}

        protected override IEnumerable<CounterReport> GetEntriesFromDb(string dateFormat, DateTime? startTime, DateTime? endTime)
        {
            return reportsDataAccess.GetCountersReportProperties(deviceIds, DatabaseParameters(startTime, endTime));
        }
    }
}
