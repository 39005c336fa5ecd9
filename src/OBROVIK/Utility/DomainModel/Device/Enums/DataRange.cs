/*
 * Reporting time windows; Month shares 5 with Past30Days, and 0 names no member.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum DataRange
    {
        AllAvailableData = 1,
        Past12Months = 2,
        Past6Months = 3,
        Past3Months = 4,
        Past30Days = 5,
        Past7Days = 6,
        Month = Past30Days,
    }
}
