/*
 * Weekly schedule model: builds a cron trigger that fires once a week on the target day at the
 * stored hour and minute.
 */
using OBROVIK.Utility.Scheduler.Quartz.ScheduleModels.Abstract;
using Quartz;
using Quartz.Impl.Triggers;
using System;

namespace OBROVIK.Utility.Scheduler.Quartz.ScheduleModels
{
    internal class WeeklyModel : BaseCronScheduleModel
    {
        private DayOfWeek _targetDay;

        public WeeklyModel(int hour, int minute, DayOfWeek day, string zoneId = null) : base(hour, minute, zoneId)
        {
            TargetDay = day;
        }

        public DayOfWeek TargetDay
        {
            get { return _targetDay; }
            set { _targetDay = value; }
        }

        protected override CronTriggerImpl GetCronTrigger()
        {
            // Build returns an ITrigger, and 'as' yields null if it is not a CronTriggerImpl; the
            // base class then returns an empty string.
            return CronScheduleBuilder.WeeklyOnDayAndHourAndMinute(TargetDay, Hour, Minute).Build() as CronTriggerImpl;
        }
    }
}
