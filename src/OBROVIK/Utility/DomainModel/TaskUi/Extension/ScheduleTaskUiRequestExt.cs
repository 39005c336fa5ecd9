/*
 * Maps a UI scheduling request onto a ScheduleTaskRequest for the task manager. Both public
 * Convert overloads go through ConvertInternal, which copies the shared scheduling fields. The
 * device overload then sets persistence and task type, adds one target per device and adds a
 * single operation with the given JSON parameters.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskUi.Extension
{
    public static class ScheduleTaskUiRequestExt
    {
        public static ScheduleTaskRequest Convert(this ScheduleTaskUiRequest request, IEnumerable<string> deviceIds, OperationType operationType, TaskType taskType,
            string jsonParameters = null, bool isPersistent = true, bool isNotificationEnabeled = true, string taskName = null)

        {
            var requestResult = request.ConvertInternal(taskName);
            requestResult.Persistent = isPersistent;
            requestResult.TaskType = taskType;
            // deviceIds is enumerated once here, so ["a","b"] gives two targets, both of
            // TargetType.DeviceId.
            requestResult.Targets = deviceIds.Select(a => new OperationTarget { Target = a, TargetType = TargetType.DeviceId }).ToList();
            requestResult.Operations = new List<Operation>
            {
                new(){Type = operationType, Parameters = jsonParameters}
            };
            return requestResult;
        }

        /// <summary>
        /// Leaves Persistent, TaskType, Targets and Operations at their defaults.
        /// </summary>
        public static ScheduleTaskRequest Convert(this ScheduleTaskUiRequest request, string taskName = null)
        {
            return request.ConvertInternal(taskName);
        }

        private static ScheduleTaskRequest ConvertInternal(this ScheduleTaskUiRequest request, string taskName = null)
        {
            // The fallback taskName is used only when the request's own name is null or empty and
            // a fallback was passed, so an empty name with no fallback stays empty. A Schedule of
            // 0, the enum default, becomes TaskTrigger.Immediate.
            return new ScheduleTaskRequest
            {
                TaskName = String.IsNullOrEmpty(request.TaskName) && taskName != null? taskName : request.TaskName,
                Description = request.Description,
                Retries = request.Retries,
                RetryInterval = request.RetryInterval,
                Schedule = request.Schedule == 0 ? TaskTrigger.Immediate : request.Schedule,
                ScheduleTime = request.ScheduleTime,
                TriggerDefinition = request.TriggerDefinition,
                SendNotification = request.IsNotified,
                RecurringTaskSettings = request.RecurringTaskSettings
            };
        }
    }
}
