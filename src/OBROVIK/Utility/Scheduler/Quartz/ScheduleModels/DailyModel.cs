/*
 * Schedule model that fires once a day at a fixed hour and minute. It hands the base class a
 * Quartz cron trigger built from those two values.
 */
using OBROVIK.Utility.Scheduler.Quartz.ScheduleModels.Abstract;
using Quartz;
using Quartz.Impl.Triggers;

namespace OBROVIK.Utility.Scheduler.Quartz.ScheduleModels
{
    /// <summary>
    /// Runs every day at hours:minutes.
    /// </summary>
    internal class DailyModel : BaseCronScheduleModel
    {
        public DailyModel(int hour, int minute, string zoneId = null)
            : base(hour, minute, zoneId)
        { }

        protected override CronTriggerImpl GetCronTrigger()
        {
            // For 6 and 30, Quartz builds the expression "0 30 6 ? * *".
            return CronScheduleBuilder.DailyAtHourAndMinute(Hour, Minute)
                .Build() as CronTriggerImpl;
        }
    }
}
