/*
 * Holds a cron expression and time zone id, and produces a cron string.
 */
namespace OBROVIK.Utility.Scheduler.Quartz.Abstract
{
    interface ICronScheduleModel
    {
        string Cron { get; set; }

        string ToCronString();

        string ZoneId { get; }
    }
}
