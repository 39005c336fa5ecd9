/*
 * Compares dates by year, month and day only, ignoring the time of day; IsToday compares against
 * the current UTC date.
 */
using System;

namespace OBROVIK.DataAccess.Data.Device.Helpers
{
    public class DateTimeHelper
    {
        public static bool IsSameDay(DateTime one, DateTime another)
        {
            return one.Year == another.Year && one.Month == another.Month && one.Day == another.Day;
        }

        public static bool IsToday(DateTime date)
        {
            return IsSameDay(date, DateTime.UtcNow);
        }
    }
}
