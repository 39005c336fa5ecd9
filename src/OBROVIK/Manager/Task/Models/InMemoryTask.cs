/*
 * Tracks, in memory, one scheduled task's progress per target: each target gets its own chain of
 * the task's operations, and each chain advances through Pending, Ready, Started and Finished.
 * Create builds the chains from the task's JSON definition with the first operation of each chain
 * Ready. TryGetOperation hands out a Ready operation whose delay has passed and marks it Started.
 * The caller then either finishes it, which moves the next Pending one to Ready, or sends it back
 * to Ready with a retry delay, or ends the whole chain. Most steps look up the single Ready or
 * Started entry, so a chain is expected to hold at most one of those at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace OBROVIK.Manager.Task.Models
{
    public class InMemoryTask
    {
        /// <summary>
        /// Pending waits for earlier operations in its chain, Ready may be handed out once its
        /// Delay has passed, Started is in progress and Finished is done.
        /// </summary>
        private enum OperationState
        {
            Pending = 0,
            Ready = 1,
            Started = 2,
            Finished = 3
        }

        private class ScheduledOperation
        {
	        public int Id { get; set; }
	        /// <summary>
	        /// Earliest UTC time a Ready operation may be handed out; it is pushed forward by
	        /// RetryInterval seconds on each retry.
	        /// </summary>
	        public DateTime Delay { get; set; }
	        public OperationType Type { get; set; }
	        public OperationState Status { get; set; }
	        /// <summary>
	        /// Set when the operation is handed out; GetTimeoutOperations measures the elapsed time
	        /// from it.
	        /// </summary>
	        public DateTime StatusChanged { get; set; }
	        public OperationKind Kind { get; set; }

	        public ScheduledOperation(DateTime delay, OperationType type, bool isPersistent)
	        {
		        Delay = delay;
		        Type = type;
		        Status = OperationState.Pending;
		        // Stays -1 until SetOperationId records an id for the started operation.
		        Id = -1;
		        Kind = isPersistent ? OperationKind.Persistant : OperationKind.Temporary;
	        }
        }

        public int TaskId { get; set; }
        public Status TaskStatus { get; set; }
        public List<InMemoryOperation> Operations { get; set; }
        public List<OperationTarget> Targets { get; set; }
        /// <summary>
        /// Seconds added to the current time when an operation is retried.
        /// </summary>
        public int RetryInterval { get; set; }

        /// <summary>
        /// One chain per target name, each following the order of Operations; keys are unique even
        /// if Targets repeats a name.
        /// </summary>
        private ConcurrentDictionary<string, IList<ScheduledOperation>> DeviceExecutionChain { get; set; }

        public static InMemoryTask Create(TaskListResult task)
        {
            var logger = IoC.Instance().Get<ILogger<InMemoryTask>>();
            // Each operation takes the request-wide Retries value from the definition.
            var scheduleTaskRequest = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            var result = new InMemoryTask
            {
                TaskId = task.TaskId,
                TaskStatus = (Status) task.StatusId.Value,
                Operations = scheduleTaskRequest.Operations.Select(x => new InMemoryOperation {Type = x.Type, Parameters = x.Parameters, Retries= scheduleTaskRequest.Retries}).ToList(),
                Targets = scheduleTaskRequest.Targets,
                RetryInterval = scheduleTaskRequest.RetryInterval
            };
            result.DeviceExecutionChain = new ConcurrentDictionary<string, IList<ScheduledOperation>>();
            // The filter is evaluated lazily while the loop adds entries, so a repeated name is
            // skipped: targets A, B, A with operations X, Y give two chains, each [X Ready, Y
            // Pending].
            foreach (OperationTarget t in result.Targets.Where(t => !result.DeviceExecutionChain.ContainsKey(t.Target)))
            {
                // Every delay starts at now, so the first operation can be handed out at once;
                // First below throws if the definition has no operations.
                var executionChain = result.Operations.Select(d => new ScheduledOperation(DateTime.UtcNow, d.Type, task.IsPersistent)).ToList();
                executionChain.First().Status = OperationState.Ready;
                result.DeviceExecutionChain.TryAdd(t.Target, executionChain);
            }

            logger.LogDebug(
                "InMemoryTask: Successfully create InMemoryTask. \n TaskId = {TaskId}, Targets = [{Targets}]",
                task.TaskId, string.Join(", ", scheduleTaskRequest.Targets.Select(x => x.Target)));
            return result;
        }

        public bool IsTaskFinishedForTarget(string target)
        {
            if (!ContainsTarget(target))
            {
                throw new ArgumentException("target is unknown");
            }
            return DeviceExecutionChain[target].All(x => x.Status == OperationState.Finished);
        }

        public void FinishStartedAndMoveToNextOperation(string target)
        {
            if (!ContainsTarget(target))
            {
                throw new ArgumentException("target is unknown");
            }
            IList<ScheduledOperation> executionChain = DeviceExecutionChain[target];
            // SingleOrDefault throws if more than one operation is Started; with none Started, the
            // call changes nothing.
            ScheduledOperation startedOperation = executionChain.SingleOrDefault(x => x.Status == OperationState.Started);
            if (startedOperation == null)
            {
                return;
            }
            startedOperation.Status = OperationState.Finished;

            // The first Pending entry is the next in definition order, so [X Started, Y Pending, Z
            // Pending] becomes [X Finished, Y Ready, Z Pending].
            ScheduledOperation nextOperation = executionChain.FirstOrDefault(x => x.Status == OperationState.Pending);
            if (nextOperation != null)
            {
                nextOperation.Status = OperationState.Ready;
            }
        }

        public OperationType GetCurrentOperation(string target)
        {
            if (!ContainsTarget(target))
            {
                throw new ArgumentException("target is unknown");
            }
            ScheduledOperation currentOperation = DeviceExecutionChain[target].SingleOrDefault(x => x.Status == OperationState.Ready || x.Status == OperationState.Started);
            // With nothing Ready or Started, as in a finished chain, the enum's default value is
            // returned.
            return currentOperation == null ? default(OperationType) : currentOperation.Type;
        }

        public bool ContainsTarget(string target)
        {
            // A target counts only if it appears both in Targets and in the chain map.
            return Targets.Select(x => x.Target).Contains(target)
                && DeviceExecutionChain.ContainsKey(target);
        }

        public bool IsTaskFinished()
        {
            // An empty chain map counts as finished.
            return DeviceExecutionChain.All(x => x.Value.All(y => y.Status == OperationState.Finished));
        }

        public IEnumerable<OperationType> GetRemainingOperationTypes(string target)
        {
            if (!DeviceExecutionChain.ContainsKey(target))
            {
                // An unknown target gives an empty list instead of an exception.
                return new List<OperationType>();
            }
            // Started and Pending entries are marked Finished below, so asking for the remaining
            // types also closes them; a Ready entry keeps its state.
            List<ScheduledOperation> unfinishedOperations = DeviceExecutionChain[target].Where(x => x.Status == OperationState.Started || x.Status == OperationState.Pending).ToList();
            // Collected with ToList before the loop changes statuses, so [X Finished, Y Started, Z
            // Pending] returns Z and leaves all three Finished.
            List<ScheduledOperation> remaining = DeviceExecutionChain[target].Where(x => x.Status == OperationState.Pending).ToList();
            foreach (ScheduledOperation unfinishedOperation in unfinishedOperations)
            {
                unfinishedOperation.Status = OperationState.Finished;
            }
            return remaining.Select(d => d.Type);
        }

        /// <summary>
        /// Adds the targets whose ready operation is still waiting for its retry time
        /// </summary>
        public bool HasRetryingOperation(List<string> targets)
        {
            if (targets == null)
            {
                return false;
            }
            // A snapshot of the concurrent map is iterated; matching names are appended to the
            // caller's list, and names already in it also make the result true.
            KeyValuePair<string, IList<ScheduledOperation>>[] nodeExecutionChains = DeviceExecutionChain.ToArray();
            foreach (KeyValuePair<string, IList<ScheduledOperation>> node in nodeExecutionChains)
            {
                ScheduledOperation retryingOperation = node.Value.SingleOrDefault(x => x.Status == OperationState.Ready);
                // Only DelayAndRetryCurrentOperation sets a future Delay, so this finds targets
                // waiting between retries.
                if (retryingOperation != null && retryingOperation.Delay > DateTime.UtcNow)
                {
                    targets.Add(node.Key);
                }
            }
            return targets.Count() != 0;
        }

        public IEnumerable<TimeoutOperation> GetTimeoutOperations()
        {
            // An operation counts as timed out after being Started for more than four hours; the
            // list is built at once, so later status changes do not alter it.
            return DeviceExecutionChain.Values.SelectMany(d => d).Where(d => d.Status == OperationState.Started && DateTime.UtcNow.Subtract(d.StatusChanged) > TimeSpan.FromHours(4)).Select(d => new TimeoutOperation() { Id = d.Id, Type = d.Type, Kind = d.Kind }).ToList();
        }

        /// <summary>
        /// Get ready operation of the requested type whose retry time has passed and mark it started
        /// </summary>
        public bool TryGetOperation(OperationType requestedOperationType,out InMemoryOperation inMemoryOperation, out OperationTarget operationTarget, out int opId)
        {
            bool success = false;
            inMemoryOperation = null;
            operationTarget = null;
            opId = -1;
            // Chains are checked in the dictionary's enumeration order and the first match wins,
            // so at most one operation is handed out per call.
            foreach (KeyValuePair<string, IList<ScheduledOperation>> executionChain in DeviceExecutionChain)
            {
                if (executionChain.Value.Any(x => x.Status == OperationState.Ready))
                {
                    ScheduledOperation operationToRun = executionChain.Value.Single(x => x.Status == OperationState.Ready);
                    // An operation of another type, or one still waiting for its retry time,
                    // leaves that chain untouched.
                    if (operationToRun.Type == requestedOperationType && operationToRun.Delay <= DateTime.UtcNow)
                    {
                        // Single requires exactly one entry of this type in Operations and one
                        // matching entry in Targets; otherwise it throws.
                        InMemoryOperation inMemoryOperationToReturn = Operations.Single(x => x.Type == operationToRun.Type);
                        operationTarget = new OperationTarget()
                        {
                            Target = executionChain.Key,
                            TargetType = Targets.Single(x => x.Target == executionChain.Key).TargetType
                        };
                        opId = operationToRun.Id;
                        inMemoryOperation = inMemoryOperationToReturn;
                        success = true;
                        // Marking it Started keeps it from being handed out again, and the
                        // recorded time starts the four-hour timeout clock.
                        operationToRun.Status = OperationState.Started;
                        operationToRun.StatusChanged = DateTime.UtcNow;
                        break;
                    }
                }
            }
            return success;
        }

        public void MoveCurentOperationToFinished(string target)
        {
            if (!ContainsTarget(target))
            {
                throw new ArgumentException("target is unknown");
            }
            // The called method repeats the same target check.
            FinishStartedAndMoveToNextOperation(target);
        }

        public void DelayAndRetryCurrentOperation(string target)
        {
            if (!ContainsTarget(target))
            {
                throw new ArgumentException("target is unknown");
            }
            // Single throws unless exactly one operation is Started, so this must follow a
            // successful TryGetOperation for this target.
            ScheduledOperation retryingOperation =
                DeviceExecutionChain[target].Single(x => x.Status == OperationState.Started);
            // With RetryInterval 30, the operation returns to Ready and TryGetOperation skips it
            // for 30 seconds while HasRetryingOperation reports its target.
            retryingOperation.Delay = DateTime.UtcNow.AddSeconds(RetryInterval);
            retryingOperation.Status = OperationState.Ready;
        }

        public void SetOperationId(string target, int operationId)
        {
            if (!DeviceExecutionChain.ContainsKey(target))
            {
                return;
            }
            // First throws if no operation is Started; TryGetOperation and GetTimeoutOperations
            // later copy this id out.
            DeviceExecutionChain[target].First(x => x.Status == OperationState.Started).Id = operationId;
        }

        public void FinishExecutionChain(string target)
        {
            if (!DeviceExecutionChain.ContainsKey(target))
            {
                return;
            }
            // Ready and Pending entries are ended too, so the target reports finished and nothing
            // more is handed out for it.
            foreach (ScheduledOperation operation in DeviceExecutionChain[target])
            {
                operation.Status = OperationState.Finished;
            }
        }
    }
}
