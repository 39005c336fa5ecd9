namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    /// <summary>
    /// Members without an explicit value are numbered by position, so adding a member anywhere but
    /// the end shifts the stored values.
    /// </summary>
    public enum ScheduleType
    {
        OneTime,
        OneTimeImmediate,
        CustomRepeating,
        CustomRepeatingImmediate,
        Daily,
        Weekly,
        DaysOfWeek,
        Monthly,

        /// <summary>
        /// Other spellings: a job that fires once at once, and one that repeats its interval from
        /// its start time.
        /// </summary>
        Immediate = OneTimeImmediate,
        Recurring = CustomRepeating
    }
}
