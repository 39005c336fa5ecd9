/*
 * Data contract named constraint, holding filters typed on TaskColumnType and a matchAllCriteria
 * flag, with no logic of its own.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
	[DataContract( Name = "constraint" )]
	public class TasksFilterConstraint
	{
		[DataMember( Name = "filters" )]
		public IEnumerable<Filter<TaskColumnType>> Filters { get; set; }

		[DataMember( Name = "matchAllCriteria" )]
		public bool MatchAllCriteria { get; set; }
	}
}
