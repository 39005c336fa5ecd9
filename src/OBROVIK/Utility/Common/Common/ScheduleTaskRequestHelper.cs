/*
 * Builds ScheduleTaskRequest objects that run one or more operations immediately against devices,
 * a view or an explicit target. Every builder first rejects a null or empty operationTypes
 * sequence with ArgumentException, then makes one Operation per type, all sharing the same
 * parameters string, and names the task after the first type. The device and view overloads get
 * that base from EnqueueScheduleTask and then add their targets, while the other builders assemble
 * the request themselves. The builders differ in whether TaskType and Persistent are set, in where
 * targets come from, and in whether retry counts are zeroed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Stateless; every member is static and returns a new request, so nothing is shared between
    /// calls.
    /// </summary>
    public class ScheduleTaskRequestHelper
    {
        /// <summary>
        /// One task carries all operations and gets one device target per id.
        /// </summary>
        public static ScheduleTaskRequest CreateScheduleTaskRequest(IEnumerable<string> deviceIds, string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null, bool isRetryNeeded = false)
        {
            // Validation and operation building happen before deviceIds is read, so an empty
            // operationTypes throws even when devices are given.
            ScheduleTaskRequest taskRequest = EnqueueScheduleTask(createdByUserLogin, operationTypes, parameters, isRetryNeeded);
            foreach (var id in deviceIds)
            {
                // One target per id in input order; duplicate ids give duplicate targets, and an
                // empty sequence leaves the task with no targets.
                taskRequest.Targets.Add(new OperationTarget { Target = id, TargetType = TargetType.Device });
            }

            return taskRequest;
        }

        /// <summary>
        /// Same base request as the device overload, but with exactly one View target.
        /// </summary>
        public static ScheduleTaskRequest CreateScheduleTaskRequest(int viewId, string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null, bool isRetryNeeded = false)
        {
            ScheduleTaskRequest taskRequest = EnqueueScheduleTask(createdByUserLogin, operationTypes, parameters, isRetryNeeded);

            // The whole view is one target, identified by its id as text.
            taskRequest.Targets.Add(new OperationTarget { Target = viewId.ToString(), TargetType = TargetType.View });
            return taskRequest;
        }

        /// <summary>
        /// Target type, task type and creator are explicit here, and retries depend on
        /// isRetryNeeded.
        /// </summary>
        public static ScheduleTaskRequest CreateScheduleTaskRequest(IEnumerable<OperationType> operationTypes, TargetType targetType, string parameters, TaskType taskType, string createdByUserLogin, bool isRetryNeeded = false)
        {
            // A task needs at least one operation type; its name comes from the first one.
            if (operationTypes == null || !operationTypes.Any())
            {
                throw new ArgumentException("OperationTypes are invalid");
            }

            // Example: types {A, B} with parameters "p" give two operations, each with Parameters
            // "p", and TaskName becomes "A".
            var operations = new List<Operation>();
            foreach (var type in operationTypes)
            {
                var operation = new Operation
                {
                    Type = type,
                    Parameters = parameters
                };
                operations.Add(operation);
            }

            // TaskName is the first operation type's name; every operation shares the same
            // parameters.
            var taskRequest = new ScheduleTaskRequest
            {
                TaskName = operationTypes.FirstOrDefault().ToString(),
                Targets = new List<OperationTarget>(),
                Operations = operations,
                Schedule = TaskTrigger.Immediate,
                TaskType = taskType,
                Persistent = true,
                CreatedBy = createdByUserLogin
            };

            // Without retry the counts are forced to zero; otherwise they keep the
            // ScheduleTaskRequest defaults.
            if (!isRetryNeeded)
            {
                taskRequest.Retries = 0;
                taskRequest.RetryInterval = 0;
            }

            // The parameters string doubles as the target identifier.
            taskRequest.Targets.Add(new OperationTarget { Target = parameters, TargetType = targetType });

            return taskRequest;
        }

        /// <summary>
        /// Every argument except operationTypes is optional, and the defaults are filled in by the
        /// object initializer below.
        /// </summary>
        public static ScheduleTaskRequest CreateScheduleTaskRequest(IEnumerable<OperationType> operationTypes, string createdByUserLogin = null, IEnumerable<OperationTarget> targets = null, TaskType? taskType = null, string parameters = null)
        {
            // operationTypes is enumerated by Any, by the loop and by FirstOrDefault, so a lazily
            // built sequence runs several times and must yield the same items each time.
            if (operationTypes == null || !operationTypes.Any())
            {
                throw new ArgumentException("OperationTypes are invalid");
            }

            var operations = new List<Operation>();
            foreach (var type in operationTypes)
            {
                var operation = new Operation
                {
                    Type = type,
                    Parameters = parameters
                };
                operations.Add(operation);
            }
            // Missing targets default to device "1", the creator to "admin", a missing task type
            // to its default value, and retries are always off.
            return new ScheduleTaskRequest { TaskName = operationTypes.FirstOrDefault().ToString(), TaskType = taskType.GetValueOrDefault(), Targets = targets?.ToList() ?? new List<OperationTarget> { new OperationTarget { Target = "1", TargetType = TargetType.Device } }, Operations = operations, Schedule = TaskTrigger.Immediate, CreatedBy = createdByUserLogin ?? "admin", Persistent = true, Retries = 0, RetryInterval = 0 };
        }

        /// <summary>
        /// Builds the shared request with an empty target list that callers fill in; TaskType and
        /// Persistent keep their defaults.
        /// </summary>
        private static ScheduleTaskRequest EnqueueScheduleTask(string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null, bool isRetryNeeded = false)
        {
            // FirstOrDefault below cannot fall back to a default value, because an empty sequence
            // has already thrown here.
            if (operationTypes == null || !operationTypes.Any())
            {
                throw new ArgumentException("OperationTypes are invalid");
            }

            var operations = new List<Operation>();
            foreach (var type in operationTypes)
            {
                var operation = new Operation
                {
                    Type = type,
                    Parameters = parameters
                };
                operations.Add(operation);
            }

            // Targets starts empty so the public overloads can add device or view targets after
            // this returns.
            var taskRequest = new ScheduleTaskRequest { TaskName = operationTypes.FirstOrDefault().ToString(), Targets = new List<OperationTarget>(), Operations = operations, Schedule = TaskTrigger.Immediate, CreatedBy = createdByUserLogin };

            // Only the no-retry case is written; with retry the request keeps whatever Retries and
            // RetryInterval it was constructed with.
            if (!isRetryNeeded)
            {
                taskRequest.Retries = 0;
                taskRequest.RetryInterval = 0;
            }

            return taskRequest;
        }

        /// <summary>
        /// Unlike the overload that reuses parameters as the target, this one takes the target and
        /// the operation parameters separately, so both can differ.
        /// </summary>
        public static ScheduleTaskRequest BuildScheduleTaskRequest(IEnumerable<OperationType> operationTypes, TargetType targetType, string target, string operationParameters, TaskType taskType, string createdByUserLogin)
        {
            if (operationTypes == null || !operationTypes.Any())
            {
                throw new ArgumentException("OperationTypes are invalid");
            }

            // Every operation gets operationParameters; the target string is used only for the
            // single OperationTarget.
            var operations = new List<Operation>();
            foreach (var type in operationTypes)
            {
                var operation = new Operation
                {
                    Type = type,
                    Parameters = operationParameters
                };
                operations.Add(operation);
            }

            // Persistent is set and TaskType is explicit, but Retries and RetryInterval are never
            // assigned here.
            var taskRequest = new ScheduleTaskRequest
            {
                TaskName = operationTypes.FirstOrDefault().ToString(),
                Targets = new List<OperationTarget>(),
                Operations = operations,
                Schedule = TaskTrigger.Immediate,
                TaskType = taskType,
                Persistent = true,
                CreatedBy = createdByUserLogin
            };

            // A single explicit target; retry settings keep their defaults.
            taskRequest.Targets.Add(new OperationTarget { Target = target, TargetType = targetType });

            return taskRequest;
        }
    }
}
