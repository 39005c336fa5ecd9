/*
 * One page of template rows. TotalTemplateCount goes out as templateCount and is set independently
 * of how many rows ReportTemplates holds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    [DataContract(Name = "reportTemplatePage")]
    public class ReportTemplatePage
    {
        [DataMember(Name = "reportTemplates")]
        public IEnumerable<ReportTemplateRow> ReportTemplates { get; set; }

        [DataMember(Name = "templateCount")]
        public int TotalTemplateCount { get; set; }
    }
}
