/*
 * Report frequencies numbered 1 to 5, each tagged with a localization key: on demand, daily,
 * weekly or monthly intervals, or a scheduled time; the default value 0 matches no member.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Reports.Templates.Enums
{
    public enum ReportFrequency
    {   
        [LocalizationKey("LBL_REPORTS_ONDEMAND")]
        OnDemand = 1,
        
        [LocalizationKey("LBL_REPORTS_ONSCHEDULEDINTERVALSDAILY")]
        OnScheduledIntervalsDaily = 2,
        
        [LocalizationKey("LBL_REPORTS_ONSCHEDULEDINTERVALSWEEKLY")]
        OnScheduledIntervalsWeekly = 3,
        
        [LocalizationKey("LBL_REPORTS_ONSCHEDULEDINTERVALSMONTHLY")]
        OnScheduledIntervalsMonthly = 4,

        [LocalizationKey("LBL_REPORTS_ONSCHEDULEDTIME")]
        OnScheduledTime = 5
    }
}
