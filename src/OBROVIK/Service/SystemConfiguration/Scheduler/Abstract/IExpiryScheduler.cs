/*
 * Contract for starting the job that generates expiry notifications.
 */
namespace OBROVIK.Service.SystemConfiguration.Scheduler.Abstract
{
    public interface IExpiryScheduler
    {
        void ScheduleExpiryNotificationGeneration();
    }
}
