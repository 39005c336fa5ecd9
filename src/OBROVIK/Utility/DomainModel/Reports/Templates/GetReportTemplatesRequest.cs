/*
 * Query-string model for listing report templates one page at a time, with search and sort
 * settings. IsValid accepts it only when both paging values are positive.
 */
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    public class GetReportTemplatesRequest
    {
        public virtual bool IsValid()
        {
            // Both values must be at least 1. The defaults of 1 and 10 pass, while pageNumber=0 or
            // templatesPerPage=-5 fails. The method is virtual, so derived requests can replace
            // it.
            return PageNumber > 0 && TemplatesPerPage > 0;
        }

        [FromQuery(Name = "pageNumber")]
        public int PageNumber { get; set; } = 1;

        [FromQuery(Name = "templatesPerPage")]
        public int TemplatesPerPage { get; set; } = 10;

        /// <summary>
        /// When absent from the query, SearchColumn and SortColumn keep the enum's zero value.
        /// </summary>
        [FromQuery(Name = "searchColumn")]
        public TemplateGridColumns SearchColumn { get; set; }

        [FromQuery(Name = "searchValue")]
        public string SearchValue { get; set; }

        [FromQuery(Name = "sortColumn")]
        public TemplateGridColumns SortColumn { get; set; }

        [FromQuery(Name = "sortAsc")]
        public bool SortAsc { get; set; }
    }
}
