/*
 * Flattens a ScheduleTaskRequest into the fields stored for a new task. The constructor copies
 * plain values, converts the millisecond schedule time to a DateTime and keeps the whole request
 * as JSON. It fills trigger or recurrence fields only for the matching schedule kind, and derives
 * the task type shown in the UI from the operation list.
 */
#region Using Directive

using System;
using OBROVIK.DataAccess.Data.Task.Converter;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using Newtonsoft.Json;

#endregion

namespace OBROVIK.DataAccess.Data.Task.Models
{
    public class CreateTask
    {
        /// <summary>
        /// Leaves every property at its default value.
        /// </summary>
        public CreateTask()
        {
        }

        public CreateTask(ScheduleTaskRequest request)
        {
            taskName = request.TaskName;
            taskDescription = request.Description;
            isPersistent = request.Persistent;
            schedule = request.Schedule;
            scheduledTime = DateTimeUtil.MilliSecToDateTime(request.ScheduleTime);
            // The whole request object is serialized, so jsonDefinition can hold more than the
            // fields copied here.
            jsonDefinition = JsonConvert.SerializeObject(request);
            IsEnabled = request.IsEnabled;
            RetryInterval = request.RetryInterval;
            SendNotification = request.SendNotification;

            // For a triggered schedule without a TriggerDefinition, or any other schedule, the
            // five trigger properties keep their defaults.
            if (request.Schedule == TaskTrigger.Trigerred && request.TriggerDefinition != null)
            {
                TriggerType = request.TriggerDefinition.TriggerEvent;
                DevicePropertyId = request.TriggerDefinition.PropertyName;
                EventParams = request.TriggerDefinition.TriggerValue;
                Trigger = request.TriggerDefinition.TriggerSetting;
                TriggerParams = request.TriggerDefinition.TriggerParams;
            }

            if (request.Schedule == TaskTrigger.Recurring)
            {
                // A recurring request must carry RecurringTaskSettings; a null one throws
                // NullReferenceException here.
                RecurringScheduleType = request.RecurringTaskSettings.Frequency;
            }

            CreatedBy = request.CreatedBy;
            TaskType = request.TaskType;
            // Operations must not be null; its count also drives the UI type choice below.
            OperationsCount = request.Operations.Count;
            UiTaskType = TaskType;

            // A management task with exactly one operation is shown as that operation's own task
            // type, when it maps to one; otherwise it stays AutomaticConfiguration.
            if (TaskType == TaskType.AutomaticConfiguration && OperationsCount == 1)
            {
                var uiTaskType = request.Operations[0].Type.ToTaskType();
                UiTaskType = uiTaskType ?? TaskType;
            }
        }

        public string taskName { get; set; }
        public string taskDescription { get; set; }
        public bool isPersistent { get; set; }
        public TaskTrigger schedule { get; set; }
        public DateTime scheduledTime { get; set; }
        public string jsonDefinition { get; set; }
        public string CreatedBy { get; set; }
        public TriggerEventType TriggerType { get; set; }
        public TrackedProperty DevicePropertyId { get; set; }
        public string EventParams { get; set; }
        public TriggerSettings Trigger { get; set; }
        public TriggerSettingsParams TriggerParams { get; set; }
        public bool IsEnabled { get; set; }
        public TaskType TaskType { get; set; }
        public TaskType UiTaskType { get; set; }
        public int OperationsCount { get; set; }
        public int? RetryInterval { get; set; }
        public bool SendNotification { get; set; }
        public RecurringTaskScheduleType RecurringScheduleType { get; set; }
    }
}
