/*
 * One page of reports with a TotalCount that is set separately from Reports. The count can
 * therefore differ from the number of items in the sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Reports
{
    [DataContract(Name = "reportPage")]
    public sealed class ReportPage
    {
        [DataMember(Name = "reports")]
        public IEnumerable<Report> Reports { get; set; }

        [DataMember(Name = "totalCount")]
        public int TotalCount { get; set; }
    }
}
