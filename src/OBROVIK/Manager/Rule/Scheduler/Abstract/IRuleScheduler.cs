/*
 * Declares one method that schedules a rule job and returns a string.
 */
namespace OBROVIK.Manager.Rule.Scheduler.Abstract
{
    public interface IRuleScheduler
    {
        string ScheduleRuleJob();
    }
}
