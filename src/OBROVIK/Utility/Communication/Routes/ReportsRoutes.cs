using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// The Route of Report Service
    /// </summary>
    public static class ReportsRoutes
    {
        /// <summary>
        /// Service's Type
        /// </summary>
        public const string Type = "reports-service";

        /// <summary>
        /// Template route
        /// </summary>
        public const string Templates = "templates";

        /// <summary>
        /// ScheduleReport route
        /// </summary>
        public const string ScheduleReport = "schedule-report";

        /// <summary>
        /// EditScheduleReport route
        /// </summary>
        public const string EditScheduleReport = "schedule-report/{id}";

        /// <summary>
        /// Route to single template
        /// </summary>
        public const string Template = "templates/{id}";

        /// <summary>
        /// Route to details of template
        /// </summary>
        public const string TemplateDetails = "templates/details/{id}";

        /// <summary>
        /// Route to generating report action
        /// </summary>
        public const string GenerateReport = "templates/generate";

        /// <summary>
        /// Route to generated report's result
        /// </summary>
        public const string GenerateReportResults = "tasks/{taskId}";

        /// <summary>
        /// Reports route
        /// </summary>
        public const string Reports = "reports";

        /// <summary>
        /// Route to report details (result of report)
        /// </summary>
        public const string ReportDetails = "reports/{id}";

        /// <summary>
        /// Route representing set report as important
        /// </summary>
        public const string SetReportImportance = "reports/importance";

        /// <summary>
        /// Route representing Download Report
        /// </summary>
        public const string DownloadReport = "reports/{uniqueFileIdentifier}/files";

        /// <summary>
        /// Route representing Download Reports
        /// </summary>
        public const string DownloadReports = "reports/files";


        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with Type. This class has no resource helper.
            return RoutHelpers.FormatRout(baseAddress, Type);
        }
    }
}
