/*
 * Template grid columns; None is 0 and the named columns follow from 1 to 7.
 */
namespace OBROVIK.Utility.DomainModel.Reports.Templates.Enums
{
    public enum TemplateGridColumns
    {
        None = 0,
        ReportName,
        SourceCount,
        NextReports,
        Frequency,
        Results,
        CreateBy,
        IsEnabled
    }   
}
