/*
 * A scheduled polling job record whose definition is kept as JSON text. GetTaskDetails parses that
 * text into a new ScheduleTaskRequest on every call, so edits to JsonDefinition show up at once.
 */
using Newtonsoft.Json;
using System;

namespace OBROVIK.Utility.DomainModel.Polling
{
    public class PollingTask
    {
        public int TaskId { get; set; }

        public string TaskName { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime FinishTime { get; set; }

        public string JsonDefinition { get; set; }

        public Enum.PollingCategory Category { get; set; }

        public Enum.PollingPriority Priority { get; set; }

        public TaskManager.ScheduleTaskRequest GetTaskDetails()
        {
            return JsonConvert.DeserializeObject<TaskManager.ScheduleTaskRequest>(JsonDefinition);
        }
    }
}
