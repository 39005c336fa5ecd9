/*
 * Base for cron schedule models that hold an hour, a minute and a zone id. Each subclass supplies
 * a Quartz cron trigger, and ToCronString returns that trigger's expression text. It returns an
 * empty string when no trigger is produced.
 */
using OBROVIK.Utility.Scheduler.Quartz.Abstract;
using Quartz.Impl.Triggers;

namespace OBROVIK.Utility.Scheduler.Quartz.ScheduleModels.Abstract
{
    internal abstract class BaseCronScheduleModel : ICronScheduleModel
    {
        private int _hour;
        private int _minute;
        private string _zoneId;

        protected BaseCronScheduleModel(int hour, int minute, string zoneId)
        {
            Hour = hour;
            Minute = minute;
            ZoneId = zoneId;
        }

        public int Hour
        {
            get { return _hour; }
            set { _hour = value; }
        }

        public int Minute
        {
            get { return _minute; }
            set { _minute = value; }
        }

        public string ZoneId
        {
            get { return _zoneId; }
            set { _zoneId = value; }
        }

        /// <summary>
        /// Cron is separate storage; ToCronString neither reads nor sets it.
        /// </summary>
        public string Cron { get; set; }

        public string ToCronString()
        {
            var cronExpression = GetCronTrigger();

            // A subclass can yield null, for example from an 'as' cast, so this guard gives an
            // empty string instead of a null dereference.
            if(cronExpression == null)
            {
                return string.Empty;
            }

            return cronExpression.CronExpressionString;
        }

        protected abstract CronTriggerImpl GetCronTrigger();
    }
}
