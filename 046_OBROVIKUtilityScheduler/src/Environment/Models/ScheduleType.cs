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
        /// The names the rule and system monitor schedulers give to a job repeated at an interval
        /// from now on.
        /// </summary>
        Cyclic = CustomRepeatingImmediate,
        Repeated = CustomRepeatingImmediate
    }
}
