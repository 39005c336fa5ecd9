/*
 * Data contract reporting task status, completion percentage and remaining time, serialized as
 * taskStatus, percentDone and timeRemaining.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
	[DataContract( Name = "TaskStatusResult" )]
	public class TaskStatusResult
	{
		[DataMember( Name = "taskStatus" )]
		public Status TaskStatus { get; set; }

		[DataMember( Name = "percentDone" )]
		public int PercentageDone { get; set; }

		[DataMember( Name = "timeRemaining" )]
		public long TimeNeeded { get; set; }
	}
}
