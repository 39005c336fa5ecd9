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
        /// Other spellings: a job that fires once at once, one that repeats its interval from its
        /// start time, and (the rule and system monitor schedulers) one repeated at an interval from now on.
        /// </summary>
        Immediate = OneTimeImmediate,
        Recurring = CustomRepeating,
        Cyclic = CustomRepeatingImmediate,
        Repeated = CustomRepeatingImmediate
    }
}
