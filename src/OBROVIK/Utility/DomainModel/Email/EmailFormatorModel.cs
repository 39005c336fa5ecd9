/*
 * Generic settable container pairing a task's name, description, start, end and schedule times
 * (kept as strings) and a status flag with a list of T items.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Email
{
    public class EmailFormatorModel<T>
    {
        public string TaskName { get; set; }

        public string Description { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string ScheduleTime { get; set; }

        public bool Status { get; set; }

        public List<T> Models { get; set; }
    }
}
