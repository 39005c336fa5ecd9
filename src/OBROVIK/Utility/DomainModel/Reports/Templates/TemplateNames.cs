/*
 * Pairs a template name with a report name as a plain settable record.
 */
namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    public class TemplateNames
    {
        public string TemplateName { get; set; }
        public string ReportName { get; set; }
    }
}
