using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Search;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Represents the get report request
    /// </summary>
    [DataContract(Name = "getReportRequest")]
    public sealed class GetReportRequest
    {
        /// <summary>
        /// Determines the page number that we want our data displayed in
        /// </summary>
        [FromQuery(Name = "pageNumber")]
        public int? PageNumber { get; set; }

        /// <summary>
        /// Determines the number of events to be displayed per page
        /// </summary>
        [FromQuery(Name = "itemsPerPage")]
        public int? ItemsPerPage { get; set; }

        /// <summary>
        /// Determines the report grid columns from which we will search on
        /// </summary>
        [FromQuery(Name = "searchColumns")]
        public IEnumerable<ReportGridColumn> SearchColumns { get; set; }

        /// <summary>
        /// Determines the values that will be associated with our search keys
        /// </summary>
        [FromQuery(Name = "searchValues")]
        public IEnumerable<string> SearchValues { get; set; }

        /// <summary>
        /// Determines whether all criteria will be matched against  in ordered to receive data
        /// or just some  
        /// </summary>
        [FromQuery(Name = "matchAllCriteria")]
        public bool MatchAllCriteria  { get; set; } = true;

        /// <summary>
        /// Determines the conditions that will be applied when search takes place
        /// </summary>
        [FromQuery(Name = "conditions")]
        public IEnumerable<Condition> Conditions { get; set; }

        /// <summary>
        /// Determines the column on which we want the data to be sorted by.
        /// </summary>
        [FromQuery(Name = "sortByColumn")]
        public ReportGridColumn? SortByColumn { get; set; }

        /// <summary>
        /// Determines in which order we want the data to be sent 
        /// </summary>
        [FromQuery(Name = "sortOrder")]
        public SortingOrder? SortOrder { get; set; }
    }
}
