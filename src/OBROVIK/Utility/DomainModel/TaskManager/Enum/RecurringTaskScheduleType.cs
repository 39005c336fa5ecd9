/*
 * Repeat intervals for a recurring task, with Empty as the zero default.
 */
using System;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    public enum RecurringTaskScheduleType
    {
        Empty = 0,
        Daily,
        Weekly,
        Monthly
    }
}
