/*
 * Describes how a task recurs, as a frequency type plus chosen weekdays and days of the month;
 * nothing here checks that day numbers fall within a month's range.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "recurringTaskSettings")]
    public class RecurringTaskSettings
    {
        [DataMember(Name = "frequency")]
        public RecurringTaskScheduleType Frequency { get; set; }

        [DataMember(Name = "daysOfWeek")]
        public DayOfWeek[] DaysOfWeek { get; set; }

        [DataMember(Name = "daysOfMonth")]
        public IEnumerable<int> DaysOfMonth { get; set; }
    }
}
