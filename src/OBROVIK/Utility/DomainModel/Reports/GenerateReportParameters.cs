namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Parameters of a report generation operation; the template id travels as its target.
    /// </summary>
    public class GenerateReportParameters
    {
        /// <summary>
        /// Login of the user the report is generated for.
        /// </summary>
        public string CreatedBy { get; set; }
    }
}
