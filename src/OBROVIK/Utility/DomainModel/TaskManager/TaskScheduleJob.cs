/*
 * Plain record of a task id, its scheduled DateTime and an immediate-run flag.
 */
using System;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
	public class TaskScheduleJob
	{
		public int TaskId
		{
			get;
			set;
		}

		public DateTime TaskScheduledTime
		{
			get;
			set;
		}

		public bool Immediate
		{
			get;
			set;
		}
	}
}
