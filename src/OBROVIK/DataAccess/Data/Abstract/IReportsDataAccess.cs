/*
 * Declares storage for report templates and generated reports. Templates are read one by one,
 * listed in full or paged with a locale, and can be edited, resubmitted, enabled or disabled,
 * added, and renamed. They are also linked to tasks. Four parallel queries read counter, property,
 * error and toner report data for a set of device ids. Each takes the same
 * GetEntriesFromDatabaseParameters. Generated reports can be paged, counted, detailed,
 * reprioritised, added and deleted.
 */
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IReportsDataAccess
    {
        ReportTemplate GetTemplate(int templateId);
        ReportTemplateDetails GetTemplateDetails(int templateId);
        IEnumerable<ReportTemplateRow> GetAllTemplates();
        ReportTemplatePage GetTemplatesPage(GetReportTemplatesRequest request, string locale);
        ReportTemplateDbModel GetTemplateProperties(int templateId);
        /// <summary>
        /// Single-template form returns a nullable int. The batch form below returns plain ints,
        /// and GetTemplatesTasksWithNullableTasks keeps nullable values keyed by template id.
        /// </summary>
        int? GetTemplateTask(int templateId);
        IEnumerable<int> GetTemplatesTasks(IEnumerable<int> templateIds);
        IDictionary<int, int?> GetTemplatesTasksWithNullableTasks(IEnumerable<int> templateIds);
        
        void EditTemplate(ReportTemplateDbModel reportTemplate);
        void ResubmitTemplate(ReportTemplateDbModel reportTemplate);
        /// <summary>
        /// One method both enables and disables, chosen by isEnable, and it returns an int.
        /// </summary>
        int EnableTemplates(IEnumerable<int> templateIds, bool isEnable);

        Dictionary<int, bool> GetEnabledScheduledReportStatus(IEnumerable<int> scheduledIds);

        /// <summary>
        /// First of four report queries with the same parameter pair; only the returned report row
        /// type differs.
        /// </summary>
        IEnumerable<CounterReport> GetCountersReportProperties(
            IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        IEnumerable<PropertiesReport> GetDevicePropertiesReportProperties(
            IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        IEnumerable<ErrorsReport> GetErrorsReportProperties(
           IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        IEnumerable<TonersReport> GetTonersReportProperties(
          IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        /// <summary>
        /// Records a GenerationStatus against one template id.
        /// </summary>
        void UpdateTemplateStatus(int templateId, GenerationStatus latestStatus);
        int AddTemplate(ReportTemplateDbModel reportTemplate);

        void DeleteScheduleReports(int[] reportIds);
        /// <summary>
        /// Pages reports with a locale, as GetTemplatesPage does for templates.
        /// </summary>
        ReportPage GetReports(GetReportRequest request, string locale);
        int GetReportsCount();
        ReportDetails GetReportDetails(int id);
        bool ChangeReportPriority(IEnumerable<int> reportIds, ReportPriorityFlag priorityFlag);
        int AddReport(ReportDetails report);

        bool DeleteReports(IEnumerable<int> reportIds);

        /// <summary>
        /// Writes the same template id to TemplateNames dictionary shape that GetTemplateNames
        /// returns.
        /// </summary>
        void UpdatePredefinedReportNames(IDictionary<int, TemplateNames> reportNames);
        IDictionary<int, TemplateNames> GetTemplateNames(IEnumerable<int> templateIds);

        IDictionary<string, ReportDeviceInfo> GetReportDeviceInformation(IEnumerable<string> deviceIds);
    }
}
