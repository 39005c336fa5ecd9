/*
 * Sealed contract with the settings and run history behind a report: range type and parameters,
 * frequency and schedule, latest generation status, source ids, recipients, last run, last update,
 * next report date, and creator and updater names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Utility.DomainModel.Reports
{
    [DataContract(Name = "reportDetailInformation")]
    public sealed class ReportDetailInformation
    {
        [Required]
        [DataMember(Name = "rangeType")]
        public ReportRangeType RangeType { get; set; }

        [DataMember(Name = "rangeParameters")]
        public Templates.ReportRangeParameters RangeParameters { get; set; }

        [Required]
        [DataMember(Name = "frequency")]
        public ReportFrequency ReportFrequency { get; set; }

        [DataMember(Name = "scheduleSettings")]
        public Templates.ReportScheduleSettings ReportScheduleSettings { get; set; }

        [Required]
        [DataMember(Name = "latestStatus")]
        public GenerationStatus LatestStatus { get; set; }

        /// <summary>
        /// The sequences below have no default, so they are null unless assigned or present in the
        /// input.
        /// </summary>
        [DataMember(Name = "sourceIds")]
        public IEnumerable<string> SourceIds { get; set; }

        /// <summary>
        /// Serialized as recipients, whereas ReportTemplate and ReportTemplateDetails use the wire
        /// name recepients.
        /// </summary>
        [DataMember(Name = "recipients")]
        public IEnumerable<string> Recipients { get; set; }

        /// <summary>
        /// LastRun, LastUpdate and NextReportDate are nullable, so each can be left empty
        /// independently of the others.
        /// </summary>
        [DataMember(Name = "lastRun")]
        public DateTime? LastRun { get; set; }

        [DataMember(Name = "lastUpdate")]
        public DateTime? LastUpdate { get; set; }

        [DataMember(Name = "nextReportDate")]
        public DateTime? NextReportDate { get; set; }

        [DataMember(Name = "createdBy")]
        public string CreatedBy { get; set; }

        [DataMember(Name = "updatedBy")]
        public string UpdatedBy { get; set; }
    }
}
