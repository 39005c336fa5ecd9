namespace OBROVIK.DataAccess.Data.Dashboard.Assets
{
    using OBROVIK.Utility.DomainModel.Dashboard;

    /// <summary>
    /// Contains methods, which contain logic about lists compare.
    /// </summary>
    internal static class Comparer
    {
        /// <summary>
        /// Compare two <see cref="HighestDeviceCountersPerModel"/>.
        /// </summary>
        /// <param name="arg1">The firstargument.</param>
        /// <param name="arg2">The argument2.</param>
        internal static int CompareByTotal(HighestDeviceCountersPerModel arg1, HighestDeviceCountersPerModel arg2)
        {
            // Null totals rank below any known total, so an ascending sort puts them first.
            if (!arg1.Total.HasValue && !arg2.Total.HasValue) return 0;
            if (!arg1.Total.HasValue) return -1;
            if (!arg2.Total.HasValue) return 1;

            if (arg1.Total > arg2.Total) return 1;
            if (arg1.Total < arg2.Total) return -1;

            return 0;
        }

        /// <summary>
        /// Compares by remaining days.
        /// </summary>
        /// <param name="arg1">The argument1.</param>
        /// <param name="arg2">The argument2.</param>
        internal static int CompareByExpectedRemainingDays(FewestRemainingDaysPerModel arg1, FewestRemainingDaysPerModel arg2)
        {
            // Compares plain day counts; unknown dates were already turned into 0 by the
            // converter.
            if (arg1.ExpectedRemainingDays > arg2.ExpectedRemainingDays)
                return 1;

            if (arg1.ExpectedRemainingDays < arg2.ExpectedRemainingDays)
                return -1;

            return 0;
        }
    }
}
