/*
 * Builds a cron schedule model from a cron string and extra arguments.
 */
namespace OBROVIK.Utility.Scheduler.Quartz.Abstract
{
    interface ICronScheduleFactory
    {
        ICronScheduleModel GetCronSchedule(string cron, params object[] args);
    }
}
