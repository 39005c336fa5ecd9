/*
 * Report grid columns, with All (0) ahead of the named columns.
 */
namespace OBROVIK.Utility.DomainModel.Reports.Enums
{
    public enum ReportGridColumn
    {
        All,
        ReportName,
        PriorityFlag,
        Source,
        FileFormat,
        FileSize,
        GeneratedDate,
        SourceCount,
        Results
    }
}
