/*
 * Report schedule: an optional exact time, minute, hour, day of month and day of week, plus
 * recurring task settings. When validated, Range attributes bound minute to 0-59, hour to 0-23 and
 * day of month to 1-31.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    [DataContract(Name = "scheduleSettings")]
    public class ReportScheduleSettings
    {
        [DataMember(Name = "scheduledTime")]
        public DateTime? ScheduledTime { get; set; }

        [DataMember(Name = "minute")]
        [Range(0, 59)]
        public int Minute { get; set; }

        [DataMember(Name = "hour")]
        [Range(0, 23)]
        public int Hour { get; set; }

        [DataMember(Name = "dayOfMonth")]
        [Range(1, 31)]
        public int DayOfMonth { get; set; } = 1;

        /// <summary>
        /// Defaults to Sunday, the zero value of System.DayOfWeek.
        /// </summary>
        [DataMember(Name = "dayOfWeek")]
        public DayOfWeek DayOfWeek { get; set; }

        [DataMember(Name = "recurringTaskSettings")]
        public RecurringTaskSettings RecurringTaskSettings { get; set; }
    }
}
