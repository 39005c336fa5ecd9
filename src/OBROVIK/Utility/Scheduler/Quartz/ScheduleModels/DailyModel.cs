using OBROVIK.Utility.Scheduler.Quartz.ScheduleModels.Abstract;
using Quartz;
using Quartz.Impl.Triggers;

namespace OBROVIK.Utility.Scheduler.Quartz.ScheduleModels
{
    /// <summary>
    /// Runs every day at hours:minutes (m is minutes, h is hours).
    /// </summary>
    internal class DailyModel : BaseCronScheduleModel
    {
        public DailyModel(int m, int h, string t = null)
            : base(m, h, t)
        { }

        protected override CronTriggerImpl GetCronTrigger()
        {
            // The trigger is built only to take its cron expression and time zone.
            return CronScheduleBuilder.DailyAtHourAndMinute(Hour, Minute)
                .Build() as CronTriggerImpl;
        }
    }
}
