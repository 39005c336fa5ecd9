/*
 * Data contract for one generated report: id, priority flag, name, source template id, name and
 * type, file format, identifier and size, generation time, creator, source summary and result
 * status. Required and StringLength attributes mark what validation demands, and they cap Name and
 * TemplateName at 64 characters.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;

namespace OBROVIK.Utility.DomainModel.Reports
{
    [DataContract(Name = "report")]
    public class Report
    {
        /// <summary>
        /// [Required] on a non-nullable int always passes validation because the value cannot be
        /// null. The same holds for TemplateId and FileFormat.
        /// </summary>
        [Required]
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "priorityFlag")]
        public Enums.ReportPriorityFlag PriorityFlag { get; set; }

        [Required]
        [StringLength(64)]
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [Required]
        [DataMember(Name = "templateId")]
        public int TemplateId { get; set; }

        [Required]
        [StringLength(64)]
        [DataMember(Name = "templateName")]
        public string TemplateName { get; set; }

        [DataMember(Name = "uniqueFileIdentifier")]
        public string UniqueFileIdentifier { get; set; }

        [Required]
        [DataMember(Name = "fileFormat")]
        public ReportFileFormat FileFormat { get; set; }

        /// <summary>
        /// Nullable, so the size can be absent rather than reported as zero.
        /// </summary>
        [DataMember(Name = "fileSize")]
        public long? FileSize { get; set; }

        [DataMember(Name = "generatedDateTime")]
        public DateTime GeneratedDateTime { get; set; }

        [DataMember(Name = "creatorUserId")]
        public int CreatorUserId { get; set; }

        [DataMember(Name = "reportSourceData")]
        public ReportSourceData SourceData { get; set; }

        [DataMember(Name = "result")]
        public GenerationStatus Result { get; set; }

        [DataMember(Name = "templateType")]
        public ReportTemplateType TemplateType { get; set; }
    }
}
