/*
 * Contract for an in-memory record of running tasks that tracks, per task and per target device,
 * which operation is current, which remain and which are finished. Operations can be looked up by
 * type, flagged as having had a notification sent, given operation ids, and listed as refused or
 * timed out.
 */
using OBROVIK.Manager.Task.Models;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Collections.Generic;

namespace OBROVIK.Manager.Task.TaskInMemory.Abstract
{
    /// <exclude />
    public interface ITaskInMemoryManager
    {
        void AddTask(TaskListResult task);

        void RemoveTask(int taskId);

        bool IsTaskExist(int taskId);

        void MoveCurentOperationToFinishedForDevice(int taskId, string target);

        OperationType GetFirstOperation(int taskId);

        OperationType GetNextOperation(int taskId, string target);

        bool IsTaskFinished(int taskId);

        /// <summary>
        /// Returns the operation found for a type and reports its target, owning task id and
        /// operation id through three out parameters.
        /// </summary>
        InMemoryOperation GetOperationByType(OperationType type, out OperationTarget deviceId, out int taskId, out int opId);

        /// <summary>
        /// Notification flags are keyed by operation type alone, not by task or target.
        /// </summary>
        bool IsNotificationSent(OperationType type);

        void SetNotification(OperationType type, bool flag);

        void RemoveCurrentRunningOp(int taskId, string target);

        IEnumerable<OperationType> GetAllRefusedOperations();

        IEnumerable<OperationType> GetRemainingOperationTypes(int taskId, string target);

        IEnumerable<TimeoutOperation> GetTimeoutOperations();

        void SetOperationId(int taskId, string target, int operationId);

        /// <summary>
        ///  Move all retrying operations to finished table in memory.
        /// </summary>
        /// <param name="cancellingTaskIds">current cancelling task ids.</param>
        /// <returns>List of retrying operations ids.</returns>
        List<int> MoveRetryingOperationsToFinished(List<int> cancellingTaskIds);
    }
}
