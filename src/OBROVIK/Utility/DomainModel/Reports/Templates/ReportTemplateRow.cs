/*
 * Grid row summary of a template: id, enabled flag, report name, source count and type, frequency,
 * latest status, creator, and next and last report dates.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    /// <summary>
    /// Shares the contract name reportTemplate with ReportTemplate, so contract-based serializers
    /// see both under one name.
    /// </summary>
    [DataContract(Name = "reportTemplate")]
    public class ReportTemplateRow
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "isEnabled")]
        public bool IsEnabled { get; set; }

        [DataMember(Name = "reportName")]
        public string ReportName { get; set; }

        [DataMember(Name = "sourceCount")]
        public int SourceCount { get; set; }

        [DataMember(Name = "sourceType")]
        public ReportSourceType SourceType { get; set; }

        [DataMember(Name = "frequency")]
        public ReportFrequency ReportFrequency { get; set; }

        /// <summary>
        /// Serialized as results, not latestStatus as in ReportTemplateDetails.
        /// </summary>
        [DataMember(Name = "results")]
        public GenerationStatus LatestStatus { get; set; }

        /// <summary>
        /// Report dates are nullable longs rather than DateTime values, and this type does not
        /// state their unit.
        /// </summary>
        [DataMember(Name = "nextReportDate")]
        public long? NextReportDate { get; set; }
        [DataMember(Name = "createBy")]
        public string CreateBy { get; set; }
        [DataMember(Name = "lastReportDate")]
        public long? LastReportDate { get; set; }
    }
}
