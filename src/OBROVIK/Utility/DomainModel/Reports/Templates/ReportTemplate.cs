/*
 * Report template contract: template name and type, report name, range, frequency, schedule, file
 * format, source type, target ids and recipients, with validation attributes on the required
 * members. IsIntervalFrequency groups the scheduled frequencies. ToDbModel copies the template
 * into ReportTemplateDbModel, a subclass that adds enabled state, latest status, next report date,
 * task id and creator and updater names.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    [DataContract(Name = "reportTemplate")]
    public class ReportTemplate
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// The property TemplateName goes out on the wire as name, capped at 64 characters like
        /// ReportName.
        /// </summary>
        [DataMember(Name = "name")]
        [Required]
        [StringLength(64)]
        public string TemplateName { get; set; }

        [DataMember(Name = "templateType")]
        [Required]
        public ReportTemplateType ReportTemplateType { get; set; }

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

        [DataMember(Name = "sourceType")]
        [Required]
        public ReportSourceType SourceType { get; set; }

        [DataMember(Name = "targetIds")]
        [Required]
        public IEnumerable<string> TargetIds { get; set; }

        /// <summary>
        /// Both the wire name and the property use the spelling recepients, which
        /// ReportTemplateDetails shares.
        /// </summary>
        [DataMember(Name = "recepients")]
        public IEnumerable<string> Recepients { get; set; }

        /// <summary>
        /// True for OnScheduledIntervalsDaily, OnScheduledIntervalsMonthly,
        /// OnScheduledIntervalsWeekly and OnScheduledTime. Any other frequency returns false.
        /// </summary>
        public bool IsIntervalFrequency()
        {
            return (this.ReportFrequency == ReportFrequency.OnScheduledIntervalsDaily
                || this.ReportFrequency == ReportFrequency.OnScheduledIntervalsMonthly
                || this.ReportFrequency == ReportFrequency.OnScheduledIntervalsWeekly
                || this.ReportFrequency == ReportFrequency.OnScheduledTime);
        }

        /// <summary>
        /// Id is not copied, so the result has Id 0, and the DbModel-only members keep their
        /// defaults: IsEnabled false, the nullables null. RangeParameters, ReportScheduleSettings,
        /// TargetIds and Recepients are shared references, not clones, so a change through one
        /// object shows in the other.
        /// </summary>
        public ReportTemplateDbModel ToDbModel()
        {
            return new ReportTemplateDbModel
            {
                TemplateName = this.TemplateName,
                ReportTemplateType = this.ReportTemplateType,
                ReportName = this.ReportName,
                RangeParameters = this.RangeParameters,
                RangeType = this.RangeType,
                ReportFrequency = this.ReportFrequency,
                ReportScheduleSettings = this.ReportScheduleSettings,
                FileFormat = this.FileFormat,
                SourceType = this.SourceType,
                TargetIds = this.TargetIds,
                Recepients = this.Recepients
            };
        }
    }

    /// <summary>
    /// Carries storage-side state beside the template fields. Its added members have no DataMember
    /// attributes.
    /// </summary>
    public class ReportTemplateDbModel : ReportTemplate
    {
        public bool IsEnabled { get; set; }
        public GenerationStatus LatestStatus { get; set; }
        /// <summary>
        /// Held as a nullable long rather than a DateTime, as in ReportTemplateRow. This type does
        /// not state a unit.
        /// </summary>
        public long? NextReportDate { get; set; }
        public int? TaskId { get; set; }
        public string CreateBy { get; set; }
        public string UpdateBy { get; set; }
    }
}
