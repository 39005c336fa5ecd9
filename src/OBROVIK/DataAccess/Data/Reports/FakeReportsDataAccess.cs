/*
 * Implements the reports data-access contract with no storage behind it, so code that depends on
 * IReportsDataAccess can run without a database. Every method ignores its arguments. Queries hand
 * back an empty collection, a new default object, zero or null. The delete and priority calls
 * report true, and the void methods do nothing. No state is kept, so nothing added, edited or
 * deleted through one call ever shows up in another, and calls may come in any order.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.DataAccess.Data.Reports
{
    public class FakeReportsDataAccess : IReportsDataAccess
    {
        /// <summary>
        /// Returns 0 for every report instead of a generated id, so two added reports cannot be
        /// told apart by their result.
        /// </summary>
        public int AddReport(ReportDetails report)
        {
            return 0;
        }

        public int AddTemplate(ReportTemplateDbModel reportTemplate)
        {
            return 0;
        }

        /// <summary>
        /// Reports success without looking at the ids, so even an empty or null sequence yields
        /// true.
        /// </summary>
        public bool ChangeReportPriority(
            IEnumerable<int> reportIds,
            ReportPriorityFlag priorityFlag)
        {
            return true;
        }

        public bool DeleteReports(IEnumerable<int> reportIds)
        {
            return true;
        }

        public void DeleteScheduleReports(int[] reportIds)
        {
        }

        public void EditTemplate(
            ReportTemplateDbModel reportTemplate)
        {
        }

        /// <summary>
        /// Returns 0 whatever ids or flag are passed.
        /// </summary>
        public int EnableTemplates(
            IEnumerable<int> templateIds,
            bool isEnable)
        {
            return 0;
        }

        public IEnumerable<ReportTemplateRow> GetAllTemplates()
        {
            // Array.Empty hands out one shared zero-length array per element type, whereas the
            // dictionary-returning members below build a new instance on each call.
            return Array.Empty<ReportTemplateRow>();
        }

        public IEnumerable<CounterReport> GetCountersReportProperties(
            IEnumerable<string> deviceIds,
            GetEntriesFromDatabaseParameters parameters)
        {
            return Array.Empty<CounterReport>();
        }

        public IEnumerable<PropertiesReport> GetDevicePropertiesReportProperties(
            IEnumerable<string> deviceIds,
            GetEntriesFromDatabaseParameters parameters)
        {
            return Array.Empty<PropertiesReport>();
        }

        public Dictionary<int, bool> GetEnabledScheduledReportStatus(IEnumerable<int> scheduledIds)
        {
            return new Dictionary<int, bool>();
        }

        public IEnumerable<ErrorsReport> GetErrorsReportProperties(
            IEnumerable<string> deviceIds,
            GetEntriesFromDatabaseParameters parameters)
        {
            return Array.Empty<ErrorsReport>();
        }

        /// <summary>
        /// Gives back a new default ReportDetails for any id and never null, so a lookup of an id
        /// that was never added still looks like a found record.
        /// </summary>
        public ReportDetails GetReportDetails(int id)
        {
            return new ReportDetails();
        }

        public IDictionary<string, ReportDeviceInfo> GetReportDeviceInformation(IEnumerable<string> deviceIds)
        {
            return new Dictionary<string, ReportDeviceInfo>();
        }

        public ReportPage GetReports(
            GetReportRequest request,
            string locale)
        {
            return new ReportPage();
        }

        /// <summary>
        /// Stays 0 even after AddReport, since nothing is stored.
        /// </summary>
        public int GetReportsCount()
        {
            return 0;
        }

        public ReportTemplate GetTemplate(int templateId)
        {
            return new ReportTemplate();
        }

        public ReportTemplateDetails GetTemplateDetails(
            int templateId)
        {
            return new ReportTemplateDetails();
        }

        public IDictionary<int, TemplateNames> GetTemplateNames(
            IEnumerable<int> templateIds)
        {
            return new Dictionary<int, TemplateNames>();
        }

        public ReportTemplateDbModel GetTemplateProperties(
            int templateId)
        {
            return new ReportTemplateDbModel();
        }

        public ReportTemplatePage GetTemplatesPage(
            GetReportTemplatesRequest request,
            string locale)
        {
            return new ReportTemplatePage();
        }

        public IEnumerable<int> GetTemplatesTasks(IEnumerable<int> templateIds)
        {
            return Array.Empty<int>();
        }

        public IDictionary<int, int?> GetTemplatesTasksWithNullableTasks(IEnumerable<int> templateIds)
        {
            return new Dictionary<int, int?>();
        }

        /// <summary>
        /// The only member here that returns null, so callers must handle a missing value for every
        /// template id.
        /// </summary>
        public int? GetTemplateTask(int templateId)
        {
            return null;
        }

        public IEnumerable<TonersReport> GetTonersReportProperties(
            IEnumerable<string> deviceIds,
            GetEntriesFromDatabaseParameters parameters)
        {
            return Array.Empty<TonersReport>();
        }

        public void ResubmitTemplate(
            ReportTemplateDbModel reportTemplate)
        {
        }

        public void UpdatePredefinedReportNames(IDictionary<int, TemplateNames> reportNames)
        {
        }

        /// <summary>
        /// Drops the status update, so GetTemplateDetails and the other readers never reflect it.
        /// </summary>
        public void UpdateTemplateStatus(int templateId, GenerationStatus latestStatus)
        {
        }
    }
}
