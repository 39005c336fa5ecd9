/*
 * Optional range inputs for a report: absolute start and end times, a count of days before, and
 * day-based parameters. Nothing here enforces which combination is set.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    [DataContract(Name = "reportRangeParameters")]
    public class ReportRangeParameters
    {
        [DataMember(Name = "startDateTime")]
        public DateTime? StartDateTime { get; set; }

        [DataMember(Name = "endDateTime")]
        public DateTime? EndDateTime { get; set; }

        [DataMember(Name = "startDaysBefore")]
        public int? StartDaysBefore { get; set; }

        [DataMember(Name = "daysParameters")]
        public DaysRangeParameters DaysParameters { get; set; }
    }
}
