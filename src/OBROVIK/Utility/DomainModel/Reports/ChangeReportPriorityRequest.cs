using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Reports.Enums;

namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Represents the change report(s) priority request
    /// </summary>
    [DataContract(Name = "changeReportPriorityRequest")]
    public sealed class ChangeReportPriorityRequest
    {
        /// <summary>
        /// An array of one or more report identifiers, whose priority we want to change
        /// </summary>
        [DataMember(Name = "reportIds")]
        [Required]
        public string[] ReportIds { get; set; }

        /// <summary>
        /// The new report(s) priority flag
        /// </summary>
        [DataMember(Name = "priorityFlag")]
        [Required]
        public ReportPriorityFlag PriorityFlag { get; set; }

        /// <summary>
        /// ReportIds must not be null here, because string.Join throws on a null array.
        /// </summary>
        public override string ToString() => $"reportIds = <{string.Join(",", ReportIds)}>, PriorityFlag = <{PriorityFlag}>";
    }
}
