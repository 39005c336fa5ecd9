/*
 * Keeps one process-wide, lazily created registry of running tasks keyed by task id, along with a
 * flag per operation type that records whether a notification has been sent. Adding a task, or
 * moving a target to its next operation, resets that operation type's flag to false.
 * GetAllRefusedOperations reports every type whose flag is still false. Removing a task drops the
 * flags of operation types that no other running task still holds. Most methods look up the task
 * by id and hand the work to InMemoryTask, returning a neutral value or doing nothing when the id
 * is unknown.
 */
using OBROVIK.Manager.Task.TaskInMemory.Abstract;
using System.Collections.Concurrent;
using OBROVIK.Manager.Task.Models;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Service;
using System.Linq;
using System;
using System.Collections.Generic;

namespace OBROVIK.Manager.Task.TaskInMemory {
	public class TaskInMemoryManager : ITaskInMemoryManager {
		private static object _lockObject = new object();
		private static TaskInMemoryManager _instance;
		private ConcurrentDictionary<int, InMemoryTask> _runningTasks;
		/// <summary>
		/// Keys are created only by the private SetNotification, so the public SetNotification and
		/// IsNotificationSent act only on types that are already registered.
		/// </summary>
		private ConcurrentDictionary<OperationType, bool> _notificationSent;

		private TaskInMemoryManager() {
			_runningTasks = new ConcurrentDictionary<int, InMemoryTask>();
			_notificationSent = new ConcurrentDictionary<OperationType, bool>();
		}

		public static TaskInMemoryManager Instance {
			get {
				// The outer check skips the lock once the instance exists. The inner check stops
				// two threads that both saw null from each creating an instance.
				if (_instance == null) {
					lock (_lockObject) {
						if (_instance == null) {
							_instance = new TaskInMemoryManager();
						}
					}
				}
				return _instance;
			}
		}

		public void AddTask(TaskListResult task) {
			var memoryTask = InMemoryTask.Create(task);
			// TryAdd keeps any existing entry with the same TaskId, but the first operation's flag
			// is reset either way. First() throws if the task has no operations.
			_runningTasks.TryAdd(memoryTask.TaskId, memoryTask);
			var firstOp = memoryTask.Operations.First();

			SetNotification(firstOp.Type);
		}

		public void RemoveTask(int taskId) {
			var task = GetTask(taskId);
			if (task != null) {
				// TryRemove overwrites task with the instance it actually removed, so when two
				// removals race, the notifications are cleaned up only once.
				if (_runningTasks.TryRemove(taskId, out task)) {
					RemoveUnnecessaryNotifications(task);
				}
			}
		}

		public bool IsTaskExist(int taskId) {
			return GetTask(taskId) != null;
		}
		public OperationType GetFirstOperation(int taskId) {
			InMemoryTask task = GetTask(taskId);
			if (task != null) {
				return task.Operations.First().Type;
			}
			return OperationType.NoOperation;
		}

		public OperationType GetNextOperation(int taskId, string target) {
			var task = GetTask(taskId);
			if (task == null) {
				return OperationType.NoOperation;
			}
			if (!task.ContainsTarget(target)) {
				return OperationType.NoOperation;
			}
			// The task is advanced only when it is unfinished for this target, but the current
			// operation is read and its flag reset in both cases.
			if (!task.IsTaskFinishedForTarget(target)) {
				task.FinishStartedAndMoveToNextOperation(target);
			}

			var current = task.GetCurrentOperation(target);
			SetNotification(current);

			return current;
		}

		public bool IsTaskFinished(int taskId) {
			var task = GetTask(taskId);
			if (task == null) {
				return false;
			}
			return task.IsTaskFinished();

		}

		public InMemoryOperation GetOperationByType(OperationType type, out OperationTarget target, out int taskId, out int opId) {
			// This uses the same static lock as singleton creation. The scan stops at the first
			// task that matches, and the dictionary's order decides which task that is. With no
			// match, taskId stays -1, while target and opId keep whatever the last TryGetOperation
			// call wrote.
			lock (_lockObject) {
				target = null;
				taskId = -1;
				opId = -1;

				foreach (var memoryTask in _runningTasks.ToArray()) {
					InMemoryOperation op = null;
					if (memoryTask.Value.TryGetOperation(type, out op, out target, out opId)) {
						taskId = memoryTask.Value.TaskId;
						return op;
					}
				}
				return null;
			}
		}

		public bool IsNotificationSent(OperationType type) {
			if (_notificationSent.ContainsKey(type)) {
				return _notificationSent[type];
			}
			// An unregistered type throws here instead of returning false.
			throw new Exception();
		}

		public IEnumerable<OperationType> GetAllRefusedOperations() {
			return _notificationSent.Where(x => !x.Value).Select(x => x.Key).ToList();
		}

		public void SetNotification(OperationType type, bool flag) {
			if (_notificationSent.ContainsKey(type)) {
				_notificationSent[type] = flag;
			}
		}

		public void MoveCurentOperationToFinishedForDevice(int taskId, string target) {
			var task = GetTask(taskId);
			if (task == null) {
				return;
			}
			task.MoveCurentOperationToFinished(target);
		}

		public void RemoveCurrentRunningOp(int taskId, string target) {
			var task = GetTask(taskId);
			if (task == null) {
				return;
			}
			task.DelayAndRetryCurrentOperation(target);
		}

		public IEnumerable<OperationType> GetRemainingOperationTypes(int taskId, string target) {
			var task = GetTask(taskId);
			if (task == null) {
				return new List<OperationType>();
			}
			return task.GetRemainingOperationTypes(target);
		}

		public IEnumerable<TimeoutOperation> GetTimeoutOperations() {
			var toList = new List<TimeoutOperation>();

			foreach (var task in _runningTasks.ToArray()) {
				toList.AddRange(task.Value.GetTimeoutOperations());
			}

			return toList;
		}


		public void SetOperationId(int taskId, string target, int operationId) {
			var task = GetTask(taskId);
			if (task == null) {
				return;
			}
			task.SetOperationId(target, operationId);
		}

		/// <summary>
		/// Only the listed tasks that report retrying targets are touched. Each retrying target's
		/// chain is finished, and a task that is then fully finished is removed and its id
		/// returned.
		/// </summary>
		public List<int> MoveRetryingOperationsToFinished(List<int> cancellingTaskIds) {
			var removedTaskIds = new List<int>();

			var tasks = _runningTasks.Values.Where(x => cancellingTaskIds.Any(c => c == x.TaskId)).ToArray();

			List<string> retrying = null;
			foreach (var task in tasks) {
				retrying = new List<string>();
				if (task.HasRetryingOperation(retrying)) {
					foreach (var retryingTarget in retrying) {
						task.FinishExecutionChain(retryingTarget);
					}
					if (IsTaskFinished(task.TaskId)) {
						removedTaskIds.Add(task.TaskId);
						RemoveTask(task.TaskId);
					}
				}
			}

			return removedTaskIds;
		}

		private void SetNotification(OperationType type) {
			if (type == OperationType.NoOperation) {
				return;
			}
			// Inserts the type or overwrites its flag, always with false.
			_notificationSent.AddOrUpdate(type, false, (k, v) => false);
		}

		private InMemoryTask GetTask(int taskId) {
			InMemoryTask task;
			if (_runningTasks.TryGetValue(taskId, out task)) {
				return task;
			}
			return null;
		}

		/// <summary>
		/// For example, if the removed task has types {A, B} and the other tasks have {B, C}, the
		/// intersection is {B}, so only A's flag is removed.
		/// </summary>
		private void RemoveUnnecessaryNotifications(InMemoryTask removed) {
			var removedOperations = removed.Operations.Select(x => x.Type).ToArray();
			var currentOperations = _runningTasks.Values
				.Where(x => x.TaskId != removed.TaskId)
				.SelectMany(x => x.Operations)
				.Select(x => x.Type)
				.Distinct()
				.ToArray();


			var intersectOperations = removedOperations.Intersect(currentOperations).ToArray();
			var finalUnnecessaryOp = removedOperations.Except(intersectOperations).ToArray();

			foreach (var op in finalUnnecessaryOp.ToArray()) {
				bool flag = false;
				_notificationSent.TryRemove(op, out flag);
			}
		}
	}
}
