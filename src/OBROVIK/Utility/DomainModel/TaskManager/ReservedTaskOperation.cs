/*
 * Carries only a reserved task id, which is all IHasReservedTask asks of it.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    public class ReservedTaskOperation : IHasReservedTask
    {
        public string ReservedTaskId { get; set; }
    }
}
