using System;
using OBROVIK.Utility.DomainModel.Reports.Enums;

namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Represents the information required from the database to generate a report.
    /// <para/>
    /// Since reports are heavy data processors, and an action might run for a long time to complete,
    /// as it is under a different thread, we need to provide a parameters class, so that in case something goes
    /// wrong, we are privy to the parameters used by the database to generate tasks.
    /// </summary>
    public class GetEntriesFromDatabaseParameters
    {
        /// <summary>
        /// Stored as given with no checks, so a start later than the end is not rejected here.
        /// DaysRangeParameters carries the day bounds as milliseconds. For example, 30,600,000 ms
        /// corresponds to a TimeSpan of 08:30 in this class.
        /// </summary>
        public GetEntriesFromDatabaseParameters(DateTime? startTime, DateTime? endTime, SelectedDayOfWeek selectedDays, TimeSpan workingDayStartTime, TimeSpan workingDayEndTime)
        {
            StartTime = startTime;
            EndTime  = endTime;
            SelectedDays = selectedDays;
            WorkingDayStartTime = workingDayStartTime;
            WorkingDayEndTime = workingDayEndTime;
        }

        /// <summary>
        /// The beginning of the range for which we want to generate the report.
        /// </summary>
        public DateTime? StartTime { get; private set; }

        /// <summary>
        /// The end of the range for which we want to generate the report.
        /// </summary>
        public DateTime? EndTime { get; private set; }

        /// <summary>
        /// One or more days combined through a bitwise OR, in which we want the report to be generated
        /// </summary>
        public SelectedDayOfWeek SelectedDays { get; private set; }

        /// <summary>
        /// The point in time in each of the selected day that represents the beginning of a working day
        /// </summary>
        public TimeSpan WorkingDayStartTime { get; private set; }

        /// <summary>
        /// The point in time in each of the selected day that represents the end of a working day
        /// </summary>
        public TimeSpan WorkingDayEndTime { get; private set; }

        /// <summary>
        /// Used for logging the parameters of a long-running report, so that a failed run can be
        /// traced.
        /// </summary>
        public override string ToString() => 
            $"Start time - {StartTime}, EndTime - {EndTime}, SelectedDays - {SelectedDays}," + 
            $"WorkingDayStartTime - {WorkingDayStartTime}, WorkingDayEndTime - {WorkingDayEndTime}";
    }
}
