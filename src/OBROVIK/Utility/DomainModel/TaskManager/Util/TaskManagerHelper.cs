/*
 * Extension method that counts Succeed, Failed, Cancelled and Succeed_Skipped as completed, and
 * every other Status value as not.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager.Util
{
    public static class TaskManagerHelper
    {
        public static bool IsCompletedStatus(this Status status)
        {
            return status == Status.Succeed ||
                   status == Status.Failed ||
                   status == Status.Cancelled ||
                   status == Status.Succeed_Skipped;
        }
    }
}
