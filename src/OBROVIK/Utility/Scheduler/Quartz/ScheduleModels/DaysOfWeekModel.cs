using OBROVIK.Utility.Scheduler.Quartz.ScheduleModels.Abstract;
using Quartz;
using Quartz.Impl.Triggers;
using System;

namespace OBROVIK.Utility.Scheduler.Quartz.ScheduleModels
{
    /// <summary>
    /// Runs at hours:minutes on the given weekdays.
    /// </summary>
    internal class DaysOfWeekModel : BaseCronScheduleModel
    {
        public DayOfWeek[] Days { get; set; }

        public DaysOfWeekModel(int m, int h, DayOfWeek[] d, string t = null)
            : base (m, h, t)
        {
            Days = d;
        }

        protected override CronTriggerImpl GetCronTrigger()
        {
            // Days must be non-empty, or the Quartz builder throws.
            return CronScheduleBuilder.AtHourAndMinuteOnGivenDaysOfWeek(Hour, Minute, Days)
                .Build() as CronTriggerImpl;
        }
    }
}
