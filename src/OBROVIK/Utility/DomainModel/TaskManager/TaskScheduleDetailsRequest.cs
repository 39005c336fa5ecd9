/*
 * Data contract for scheduling details: run schedule, operation targets, a scheduled time as a
 * long, and trigger and recurrence settings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
	[DataContract( Name = "taskScheduleDetailsRequest" )]
	public class TaskScheduleDetailsRequest
	{
		[DataMember( Name = "runSchedule" )]
		public TaskRunSchedule RunSchedule { get; set; }

		[DataMember( Name = "targets" )]
		public List<OperationTarget> Targets { get; set; }

		/// <summary>
		/// The wire name scheduleTime differs from the property name ScheduledTime.
		/// </summary>
		[DataMember( Name = "scheduleTime" )]
		public long ScheduledTime { get; set; }

		[DataMember( Name = "triggerDefinition" )]
		public TriggerDefinition TriggerDefinition { get; set; }

		[DataMember( Name = "recurringTaskSettings" )]
		public RecurringTaskSettings RecurringTaskSettings { get; set; }
	}
	
}
