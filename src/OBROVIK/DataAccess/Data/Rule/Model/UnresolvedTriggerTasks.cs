/*
 * Holds a task id with its stored JSON definition.
 */
namespace OBROVIK.DataAccess.Data.Rule.Model
{
    public class UnresolvedTriggerTasks
    {
        public int TaskId { get; set; }
        public string TaskJson { get; set; }
    }
}
