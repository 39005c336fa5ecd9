/*
 * Schedule model that fires at a fixed hour and minute only on the listed weekdays. It turns them
 * into a Quartz cron trigger for the base class.
 */
using OBROVIK.Utility.Scheduler.Quartz.ScheduleModels.Abstract;
using Quartz;
using Quartz.Impl.Triggers;
using System;

namespace OBROVIK.Utility.Scheduler.Quartz.ScheduleModels
{
    internal class DaysOfWeekModel : BaseCronScheduleModel
    {
        public DayOfWeek[] Days { get; set; }

        public DaysOfWeekModel(int hour, int minute, DayOfWeek[] days, string zoneId = null)
            : base (hour, minute, zoneId)
        {
            Days = days;
        }

        protected override CronTriggerImpl GetCronTrigger()
        {
            // Days is read only here, so a change made after construction still takes effect.
            return CronScheduleBuilder.AtHourAndMinuteOnGivenDaysOfWeek(Hour, Minute, Days)
                .Build() as CronTriggerImpl;
        }
    }
}
