/*
 * Holds the seven English weekday names as string constants, with one test per day that compares a
 * given string with its constant. The comparison uses string.Equals(string), so it is ordinal and
 * case-sensitive: "sunday" does not match Sunday, and a null argument throws
 * NullReferenceException instead of returning false.
 */
namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class DayOfWeekHelper
    {
        /// <summary>
        /// ReportEmailSetting.Reset uses Sunday as the default ScheduledDayOfWeek.
        /// </summary>
        public const string Sunday = "Sunday";
        public const string Monday = "Monday";
        public const string Tuesday = "Tuesday";
        public const string Wednesday = "Wednesday";
        public const string Thursday = "Thursday";
        public const string Friday = "Friday";
        public const string Saturday = "Saturday";

        public static bool IsSunday(string dayOfWeek)
        {
            return dayOfWeek.Equals(Sunday);
        }

        public static bool IsMonday(string dayOfWeek)
        {
            return dayOfWeek.Equals(Monday);
        }

        public static bool IsTuesday(string dayOfWeek)
        {
            return dayOfWeek.Equals(Tuesday);
        }

        public static bool IsWednesday(string dayOfWeek)
        {
            return dayOfWeek.Equals(Wednesday);
        }

        public static bool IsThursday(string dayOfWeek)
        {
            return dayOfWeek.Equals(Thursday);
        }

        public static bool IsFriday(string dayOfWeek)
        {
            return dayOfWeek.Equals(Friday);
        }

        public static bool IsSaturday(string dayOfWeek)
        {
            return dayOfWeek.Equals(Saturday);
        }
    }
}
