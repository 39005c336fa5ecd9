/*
 * Schedule model that fires monthly at a set hour and minute on a given day, or on the last day
 * when the day is 32, optionally limited to listed months. It builds Quartz's monthly cron
 * trigger, then rewrites the month field from the list and, for the last day, the day-of-month
 * field.
 */
using OBROVIK.Utility.Scheduler.Quartz.ScheduleModels.Abstract;
using Quartz;
using Quartz.Impl.Triggers;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.Scheduler.Quartz.ScheduleModels
{
    internal class MonthlyModel : BaseCronScheduleModel
    {
        /// <summary>
        /// Marker outside 1–31 that GetCronTrigger turns into the cron last-day symbol.
        /// </summary>
        private const int lastDay = 32;

        public int DayOfMonth { get; set; }

        /// <summary>
        /// Filled from the months argument; its strings go into the cron month field exactly as
        /// given.
        /// </summary>
        public IEnumerable<string> Days { get; set; }

        public MonthlyModel(int hour, int minute, int dayOfMonth, IEnumerable<string> months = null, string zoneId = null)
            : base(hour, minute, zoneId)
        {
            Days = months;
            DayOfMonth = dayOfMonth;
        }

        /// <summary>
        /// 32 means the last day
        /// </summary>
        public static MonthlyModel GetLastDayModel(int hour, int minute, IEnumerable<string> months = null)
        {
            return new MonthlyModel(hour, minute, lastDay, months);
        }

        protected override CronTriggerImpl GetCronTrigger()
        {
            bool isLastDay = (DayOfMonth == lastDay);

            CronTriggerImpl trigger =
                CronScheduleBuilder
                    .MonthlyOnDayAndHourAndMinute(isLastDay ? 1 : DayOfMonth, Hour, Minute)
                    .Build() as CronTriggerImpl;

            // Fields are seconds, minutes, hours, day of month, month, day of week, so index 3 is
            // the day and 4 the month. For example, "0 0 9 1 * ?" with months JAN and JUN and day
            // 32 becomes "0 0 9 L JAN,JUN ?".
            string[] pattern = trigger.CronExpressionString.Split(' ');

            if (Days != null && Days.Count() > 0)
            {
                pattern[4] = string.Join(",", Days);
            }

            if (isLastDay)
            {
                pattern[3] = "L";
            }

            trigger.CronExpressionString = string.Join(" ", pattern);

            return trigger;
        }
    }
}
