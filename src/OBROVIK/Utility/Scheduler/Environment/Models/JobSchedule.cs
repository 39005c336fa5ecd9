/*
 * Describes when a job runs: a ScheduleType plus start time, interval, weekdays, day of month and
 * month flags.
 */
using System;

namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    public class JobSchedule
    {
        public ScheduleType Type { get; set; }

        public DateTime JobStartTime { get; set; }

        public TimeSpan RepetitionInterval { get; set; }

        public DayOfWeek[] DayOfWeeks { get; set; }

        public int DayOfMonth { get; set; }

        /// <summary>
        /// Nullable, and a Month flags value, so several months combine with |.
        /// </summary>
        public Month? Months { get; set; }
    }
}
