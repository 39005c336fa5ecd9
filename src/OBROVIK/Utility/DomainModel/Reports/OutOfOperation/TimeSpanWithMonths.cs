using System;

namespace OBROVIK.Utility.DomainModel.Reports.OutOfOperation
{
    /// <summary>
    /// Duration between two moments that can also be told in whole calendar months and the days
    /// left over.
    /// </summary>
    public class TimeSpanWithMonths
    {
        public TimeSpanWithMonths(DateTime startTime, DateTime endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public DateTime StartTime { get; }

        public DateTime EndTime { get; }

        public TimeSpan TimeSpanResult => EndTime - StartTime;

        /// <summary>
        /// Item1 is the number of whole months from StartTime, Item2 the whole days after them.
        /// </summary>
        public Tuple<int, int> GetMotnthsAndDaysCount()
        {
            int months = (EndTime.Year - StartTime.Year) * 12 + EndTime.Month - StartTime.Month;
            if (months > 0 && StartTime.AddMonths(months) > EndTime)
            {
                months--;
            }
            if (months < 0)
            {
                months = 0;
            }

            int days = (EndTime - StartTime.AddMonths(months)).Days;
            return Tuple.Create(months, days);
        }
    }
}
