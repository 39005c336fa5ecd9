/*
 * Holds a length of time and an active flag. The start/end constructor and the TimeSpanWithMonths
 * constructor both end in the TimeSpan constructor, which sets Duration and IsActive.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Reports.OutOfOperation
{
    public class OnGoingDuration
    {
        public OnGoingDuration()
        {
        }

        /// <summary>
        /// Duration is endTime minus startTime. An end earlier than the start gives a negative
        /// value, so 10:00 to 09:30 gives -00:30.
        /// </summary>
        public OnGoingDuration(DateTime startTime, DateTime endTime, bool isActive) : this(endTime - startTime, isActive)
        {
        }

        public OnGoingDuration(TimeSpanWithMonths duration, bool isActive) : this(duration.TimeSpanResult, isActive)
        {
            // Set after the chained constructor returns, so only this path fills
            // DurationWithMonths. Every other constructor leaves it at its default.
            this.DurationWithMonths = duration;
        }

        public OnGoingDuration(TimeSpan duration, bool isActive)
        {
            this.Duration = duration;
            this.IsActive = isActive;
        }

        public TimeSpanWithMonths DurationWithMonths { get; private set; }
        public TimeSpan Duration { get; private set; }
        public bool IsActive { get; private set; }

        public static OnGoingDuration operator +(OnGoingDuration c1, OnGoingDuration c2)
        {
            // Adds the durations and ORs the flags, so 2h active plus 3h inactive gives 5h active.
            // DurationWithMonths is not carried into the sum.
            return new OnGoingDuration(c1.Duration + c2.Duration, c1.IsActive | c2.IsActive);
        }
    }
}
