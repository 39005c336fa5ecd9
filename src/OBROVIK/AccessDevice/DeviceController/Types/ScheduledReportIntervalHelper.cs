/*
 * Names the five report interval values and tests a string against each by ordinal, case-sensitive
 * Equals, which throws NullReferenceException on a null argument. ReportEmailSetting uses IsMonth,
 * IsWeek and IsDay to decide whether ScheduledTime takes part in equality.
 */
namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class ScheduledReportIntervalHelper
    {
        public const string None = "None";
        public const string Month = "Monthly";
        public const string Week = "Weekly";
        public const string Day = "Daily";
        /// <summary>
        /// Time holds "Hourly", so IsTime is the test for an hourly schedule.
        /// </summary>
        public const string Time = "Hourly";

        public static bool IsNone(string reportInterval)
        {
            return reportInterval.Equals(None);
        }

        public static bool IsMonth(string reportInterval)
        {
            return reportInterval.Equals(Month);
        }

        public static bool IsWeek(string reportInterval)
        {
            return reportInterval.Equals(Week);
        }

        public static bool IsDay(string reportInterval)
        {
            return reportInterval.Equals(Day);
        }

        public static bool IsTime(string reportInterval)
        {
            return reportInterval.Equals(Time);
        }
    }
}
