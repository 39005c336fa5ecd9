/*
 * Values start at 1 and skip 4: Cancelled is set to 5, so NotStarted is 6 and
 * Succeed_Skipped_Not_Applicable is 7.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    public enum OperationStatus
    {
        Processing = 1,
        Succeed,
        Failed,
        Cancelled = 5,
        NotStarted,
        Succeed_Skipped_Not_Applicable,
        // Names the device settings worker uses.
        Done = Succeed,
        Success = Succeed,
        Succeeded = Succeed,
        Completed = Succeed,
    }
}
