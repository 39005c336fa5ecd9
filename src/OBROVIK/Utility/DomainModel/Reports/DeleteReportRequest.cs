using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Represents the request to delete one or more reports, which will result to their physical file
    /// deletion by the server, as well.
    /// </summary>
    [DataContract(Name = "deleteReportRequest")]
    public sealed class DeleteReportRequest
    {
        /// <summary>
        /// An array with one or more report Id that we want to delete
        /// </summary>
        [DataMember(Name = "reportIds")]
        [Required]
        public string[] ReportIds { get; set; }

        /// <summary>
        /// ReportIds must not be null, because string.Join throws on a null array.
        /// </summary>
        public override string ToString() => $"reportIds = <{string.Join(",", ReportIds)}>";
    }
}
