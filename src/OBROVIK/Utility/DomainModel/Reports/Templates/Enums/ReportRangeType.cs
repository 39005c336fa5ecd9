using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Reports.Templates.Enums
{
    /// <summary>
    /// Contains the reoprt date range types.
    /// </summary>
    [DataContract(Name = "reportRangeType")]
    public enum ReportRangeType
    {
        /// <summary>
        /// Values start at 1, so 0 is no valid range type; these members carry no EnumMember
        /// attributes.
        /// </summary>
        LatestDate = 1,

        LastXDAys = 2,

        CurrentMonth = 3,

        PreviousMonth = 4,

        DateRange = 5,
    }
}
