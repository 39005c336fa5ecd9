/*
 * A start and end time. The length of the gap is worked out each time it is read.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Common;

public class TimeGap
{
    public TimeGap()
    {
    }

    public TimeGap(DateTime startTime, DateTime endTime)
    {
        StartTime = startTime;
        EndTime = endTime;
    }

    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }

    /// <summary>
    /// Negative when EndTime is before StartTime. For example, 10:00 to 10:30 gives 30 minutes.
    /// </summary>
    public TimeSpan TimeSpan => EndTime - StartTime;
}
