using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Represents the information required to generate a report.
    /// For a report to be created one must invoke the constructor and supply the report file format,
    /// the locale, the database parameters and the name of the report.
    /// </summary>
    public class GenerateParameters
    {
        /// <summary>
        /// Values are stored as given without validation. The private setters make the object fixed
        /// after construction.
        /// </summary>
        public GenerateParameters (ReportFileFormat format, string locale, GetEntriesFromDatabaseParameters databaseParameters, string reportName)
        {
            Format = format;
            Locale = locale;
            Database = databaseParameters;
            ReportName = reportName;
        }

        /// <summary>
        /// The requested format of the report, such as PDF or Excel
        /// </summary>
        public ReportFileFormat Format { get; private set; }

        /// <summary>
        /// The requested locale of the report, such as 'en-US'
        /// </summary>
        public string Locale { get; private set; }

        /// <summary>
        /// An object containing the database access parameters so that the report can be filtered accordingly
        /// </summary>
        public GetEntriesFromDatabaseParameters Database { get; private set; }

        /// <summary>
        /// The requested name of the report
        /// </summary>
        public string ReportName { get; private set; }
    }
}
