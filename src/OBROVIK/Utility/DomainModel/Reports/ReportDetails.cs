/*
 * Adds a details member holding ReportDetailInformation to the base Report contract. The class is
 * sealed against further derivation.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Reports
{
    [DataContract(Name = "reportDetails")]
    public sealed class ReportDetails : Report
    {
        [DataMember(Name = "details")]
        public ReportDetailInformation Details { get; set; }
    }
}
