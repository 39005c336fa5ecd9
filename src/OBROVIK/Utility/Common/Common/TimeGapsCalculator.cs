/*
 * Keeps a list of time gaps merged so that none overlap, folding each added gap into the stored
 * gaps it touches, and sums their spans. Stored gaps are the caller's objects, and later merges
 * may change their StartTime or EndTime.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Common;
using System;
using System.Linq;

namespace OBROVIK.Utility.Common.Common
{
    public class TimeGapsCalculator
    {

        private List<TimeGap> _calculatedTimeGaps = new List<TimeGap>();



        public void AddTimeGap(TimeGap newTimeGap)
        {
            if (_calculatedTimeGaps.Any(x => x.StartTime <= newTimeGap.StartTime && x.EndTime >= newTimeGap.EndTime))
                return;

            var containings = _calculatedTimeGaps.Where(x => x.StartTime >= newTimeGap.StartTime && x.EndTime <= newTimeGap.EndTime);
            if (containings.Any())
            {
                // The Where query is lazy, so it is copied first; removing from the list while
                // iterating it would throw.
                containings = new List<TimeGap>(containings);
                foreach (var containing in containings)
                    this._calculatedTimeGaps.Remove(containing);
            }

            var startTimeBasedTimeGap = GetTimeGapItem(newTimeGap.StartTime);
            var endTimeBasedTimeGap = GetTimeGapItem(newTimeGap.EndTime);

            // Endpoints are inclusive, so touching gaps merge: with 9:00–10:00 and 11:00–12:00
            // stored, adding 9:30–11:30 stretches the first gap to 12:00 and removes the second.
            if (startTimeBasedTimeGap != null && endTimeBasedTimeGap != null)
            {
                startTimeBasedTimeGap.EndTime = endTimeBasedTimeGap.EndTime;
                _calculatedTimeGaps.Remove(endTimeBasedTimeGap);
            }
            else if (startTimeBasedTimeGap != null)
            {
                startTimeBasedTimeGap.EndTime = newTimeGap.EndTime;
            }
            else if (endTimeBasedTimeGap != null)
            {
                endTimeBasedTimeGap.StartTime = newTimeGap.StartTime;
            }
            else if (startTimeBasedTimeGap == null && endTimeBasedTimeGap == null)
            {
                _calculatedTimeGaps.Add(newTimeGap);
            }
        }

        private TimeGap GetTimeGapItem(DateTime datetime)
        {
            return _calculatedTimeGaps.FirstOrDefault(x => x.StartTime <= datetime && x.EndTime >= datetime);
        }

        /// <summary>
        /// An empty calculator returns a zero TimeSpan.
        /// </summary>
        public TimeSpan GetTimespan()
        {
            TimeSpan timeSpan = new TimeSpan();


            foreach (var timeGap in _calculatedTimeGaps)
            {
                timeSpan += timeGap.TimeSpan;
            }

            return timeSpan;
        }
    }
}
