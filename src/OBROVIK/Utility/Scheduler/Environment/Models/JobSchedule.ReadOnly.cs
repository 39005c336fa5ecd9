/*
 * An immutable description of when a job runs. ClusteredScheduler reads Type to pick a trigger
 * form, then reads the other properties as that form needs. Each constructor sets only its own
 * fields, so DayOfMonth and DayOfWeeks stay null and RepetitionInterval stays zero elsewhere.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    public class JobSchedule
    {
        public JobSchedule(
            DateTime jobStartTime
            , JobScheduleBuilder jobScheduleBuilder = JobScheduleBuilder.OneTime)
        {
            // Only Repeating yields OneTimeImmediate. OneTime, the default, yields OneTime with
            // the start time.
            this.Type = jobScheduleBuilder != JobScheduleBuilder.Repeating ? ScheduleType.OneTime :
                ScheduleType.OneTimeImmediate;
            this.JobStartTime = jobStartTime;

            this.Months = null;
        }

        public JobSchedule(
            DateTime jobStartTime
            , TimeSpan repetitionInterval
            , JobScheduleBuilder jobScheduleBuilder = JobScheduleBuilder.Repeating)
        {
            // Only OneTime yields CustomRepeatingImmediate. Repeating, the default, yields
            // CustomRepeating with the start time.
            this.Type = jobScheduleBuilder != JobScheduleBuilder.OneTime ? ScheduleType.CustomRepeating :
                ScheduleType.CustomRepeatingImmediate;
            this.JobStartTime = jobStartTime;
            this.RepetitionInterval = repetitionInterval;

            this.Months = null;
        }

        public JobSchedule(
           DateTime jobStartTime
           , ScheduleType scheduleType
           , IEnumerable<DayOfWeek> dayOfWeeksRepetitionList
           , Month? examinationTimeOfYear = null)
        {
            // The type is taken as given, and for Weekly ClusteredScheduler reads only the first
            // day.
            this.DayOfWeeks = dayOfWeeksRepetitionList;
            this.Type = scheduleType;
            this.Months = examinationTimeOfYear;
            this.JobStartTime = jobStartTime;
        }

        public JobSchedule(
           DateTime jobStartTime
           , ScheduleType scheduleType
           , int dayOfMonth
           , Month? execuationTimeOfYear = null)
        {
            // DayOfMonth is read only for Monthly. Any other type given here leaves it unused.
            this.DayOfMonth = dayOfMonth;
            this.Type = scheduleType;
            this.Months = execuationTimeOfYear;
            this.JobStartTime = jobStartTime;
        }

        public int? DayOfMonth { get; }

        public ScheduleType Type { get; }

        public Month? Months { get; }

        public DateTime JobStartTime { get; }

        public IEnumerable<DayOfWeek> DayOfWeeks { get; }

        public TimeSpan RepetitionInterval { get; }
    }
}
