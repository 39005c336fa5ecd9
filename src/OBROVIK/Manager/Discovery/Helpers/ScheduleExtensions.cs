using System;
using OBROVIK.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.Scheduler.Environment.Models;

namespace OBROVIK.Manager.Discovery.Helpers
{
    /// <summary>
    /// Turns the recurrence of an automatic discovery into the scheduler's terms.
    /// </summary>
    public static class ScheduleExtensions
    {
        public static ScheduleType RecurrenceModeToScheduleType(this RecurrenceMode mode)
        {
            switch (mode)
            {
                case RecurrenceMode.Weekly:
                    return ScheduleType.Weekly;
                case RecurrenceMode.Monthly:
                    return ScheduleType.Monthly;
                default:
                    return ScheduleType.Daily;
            }
        }

        /// <summary>
        /// Both enums count the days from Sunday as 0.
        /// </summary>
        public static DayOfWeek WeekdayToDayOfWeek(this Weekdays weekday)
        {
            return (DayOfWeek)weekday;
        }
    }
}
