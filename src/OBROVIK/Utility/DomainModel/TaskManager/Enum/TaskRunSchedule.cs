/*
 * When a task runs: NOW is 0 and RECURRING is 3.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    public enum TaskRunSchedule
    {
        NOW,
        LATER,
        EVENT_OCCURENCE,
        RECURRING
    }
}
