/*
 * Report template kinds numbered from 1, DeviceCounters, through 5, OutOfOperation.
 */
namespace OBROVIK.Utility.DomainModel.Reports.Templates.Enums
{
    public enum ReportTemplateType
    {
        DeviceCounters = 1,
        DeviceProperties,
        DeviceToners,
        ErrorTotals,
        OutOfOperation
    }
}
