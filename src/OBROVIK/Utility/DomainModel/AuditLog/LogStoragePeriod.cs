/*
 * Explicit values 0 to 6 fix each period's number regardless of member order; 0, the default, is
 * OneWeek.
 */
namespace OBROVIK.Utility.DomainModel.AuditLog
{
    public enum LogStoragePeriod
    {
        OneWeek = 0,
        OneMonth = 1,
        TwoMonths = 2,
        ThreeMonths = 3,
        SixMonths = 4,
        TwelveMonths = 5,
        InvalidStoragePeriod = 6,
    }
}
