using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Reports.Enums;

namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Represents the day range parameters from where we want a report to be generated
    /// </summary>
    [DataContract(Name = "daysRangeParameters")]
    public class DaysRangeParameters
    {
        /// <summary>
        /// One or more days combined through a bitwise OR, in which we want the report to be generated
        /// </summary>
        [DataMember(Name = "selectedDays")]
        public SelectedDayOfWeek? SelectedDays { get; set; }

        /// <summary>
        /// The number of milliseconds since midnight, that represents the point in time where we want each
        /// day, included in the given range, to begin.
        /// </summary>
        [DataMember(Name = "dayStartTime")]
        public int? DayStartTime { get; set; }

        /// <summary>
        /// The number of milliseconds since midnight, that represents the point in time where we want each
        /// day, included in the given range, to end
        /// </summary>
        [DataMember(Name = "dayEndTime")]
        public int? DayEndTime { get; set; }
    }
}
