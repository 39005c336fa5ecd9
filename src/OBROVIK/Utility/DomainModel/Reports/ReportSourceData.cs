/*
 * Summarizes a report's source as a required source type and a 64-bit source count. [Required] on
 * the enum always passes, since an enum cannot be null.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Utility.DomainModel.Reports
{
    [DataContract(Name = "reportSourceData")]
    public sealed class ReportSourceData
    {
        [Required]
        [DataMember(Name = "sourceType")]
        public ReportSourceType SourceType { get; set; }

        [DataMember(Name = "sourceCount")]
        public long SourceCount { get; set; }
    }
}
