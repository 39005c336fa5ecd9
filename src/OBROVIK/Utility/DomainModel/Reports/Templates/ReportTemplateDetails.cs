/*
 * Detailed view of one report template. It holds ReportTemplate's settings without the template
 * name and type, plus latest generation status, last run, last update, next report date, and
 * creator and updater names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    [DataContract(Name = "reportTemplateDetails")]
    public class ReportTemplateDetails
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Capped at 64 characters, as in ReportTemplate.
        /// </summary>
        [DataMember(Name = "reportName")]
        [Required]
        [StringLength(64)]
        public string ReportName { get; set; }

        [DataMember(Name = "rangeType")]
        [Required]
        public ReportRangeType RangeType { get; set; }

        [DataMember(Name = "rangeParameters")]
        public ReportRangeParameters RangeParameters { get; set; }

        [DataMember(Name = "frequency")]
        [Required]
        public ReportFrequency ReportFrequency { get; set; }

        [DataMember(Name = "scheduleSettings")]
        public ReportScheduleSettings ReportScheduleSettings { get; set; }

        [DataMember(Name = "fileFormat")]
        [Required]
        public ReportFileFormat FileFormat { get; set; }

        /// <summary>
        /// [Required] on an enum always passes validation because it cannot be null. The same holds
        /// for the other required enums here.
        /// </summary>
        [DataMember(Name = "latestStatus")]
        [Required]
        public GenerationStatus LatestStatus { get; set; }

        [DataMember(Name = "sourceType")]
        [Required]
        public ReportSourceType SourceType { get; set; }

        /// <summary>
        /// Required applies only to presence. An empty sequence still passes.
        /// </summary>
        [DataMember(Name = "targetIds")]
        [Required]
        public IEnumerable<string> TargetIds { get; set; }

        /// <summary>
        /// Uses the wire spelling recepients, matching ReportTemplate but not
        /// ReportDetailInformation's recipients.
        /// </summary>
        [DataMember(Name = "recepients")]
        public IEnumerable<string> Recepients { get; set; }

        [DataMember(Name = "lastRun")]
        public DateTime? LastRun { get; set; }

        [DataMember(Name = "lastUpdate")]
        public DateTime? LastUpdate { get; set; }

        /// <summary>
        /// A nullable DateTime here, while ReportTemplateDbModel and ReportTemplateRow keep
        /// NextReportDate as a nullable long. Moving between them needs an explicit conversion.
        /// </summary>
        [DataMember(Name = "nextReportDate")]
        public DateTime? NextReportDate { get; set; }

        /// <summary>
        /// Named CreatedBy and UpdatedBy, while ReportTemplateDbModel uses CreateBy and UpdateBy.
        /// </summary>
        [DataMember(Name = "createdBy")]
        public string CreatedBy { get; set; }

        [DataMember(Name = "updatedBy")]
        public string UpdatedBy { get; set; }
    }
}
