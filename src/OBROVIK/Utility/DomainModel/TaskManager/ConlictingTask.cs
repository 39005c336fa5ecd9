/*
 * Members run from Active = 0 to Complete = 4 in declared order.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager
{
    public enum ConlictingTask
    {
        Active = 0,
        Schedule,
        Trigger,
        Recurring,
        Complete
    }
}
