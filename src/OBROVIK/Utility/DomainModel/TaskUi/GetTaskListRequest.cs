/*
 * Binds the query string of a task list call: paging, sorting, an optional view, and column search
 * criteria, with a default for any parameter left out.
 */
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskUi
{
    public class GetTaskListRequest
    {
        [FromQuery(Name = "taskType")]
        public string TaskType { get; set; } = String.Empty;

        [FromQuery(Name = "viewId")]
        public int? ViewId { get; set; }

        [FromQuery(Name = "pageNumber")]
        public int PageNumber { get; set; } = 1;

        [FromQuery(Name = "tasksPerPage")]
        public int TasksPerPage { get; set; } = 20;

        [FromQuery(Name = "columnSortBy")]
        public TaskColumnType ColumnSortBy { get; set; } = TaskColumnType.CreateTime;

        /// <summary>
        /// Kept as a raw string; only its default, "ASC", is fixed here.
        /// </summary>
        [FromQuery(Name = "order")]
        public string Order { get; set; } = "ASC";

        [FromQuery(Name = "searchColumns")]
        public IEnumerable<SearchTaskColumnType> SearchColumns { get; set; }

        [FromQuery(Name = "searchValues")]
        public IEnumerable<string> SearchValues { get; set; }

        [FromQuery(Name = "conditions")]
        public IEnumerable<Condition> Conditions { get; set; }

        [FromQuery(Name = "matchAllCriteria")]
        public bool MatchAllCriteria { get; set; } = true;

        /// <summary>
        /// True only when all three search lists have the same length, so two columns, two values
        /// and one condition give false. Each list must be bound, since Count on a null list
        /// throws.
        /// </summary>
        public bool AreSearchConditionsValid() =>
            SearchColumns.Count() == Conditions.Count() && SearchColumns.Count() == SearchValues.Count();
    }
}
