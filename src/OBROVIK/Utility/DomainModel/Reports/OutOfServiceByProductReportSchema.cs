/*
 * Describes a device's out-of-service periods: each device carries a list of error entries, each
 * with a reason, detection and resolution times, and two flags about how the entry was adjusted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.Reports.Enums;

namespace OBROVIK.Utility.DomainModel.Reports
{
    public class OutOfServiceDeviceInfo
    {
        public string DeviceId { get; set; }
        public IEnumerable<OutOfServiceErrorInfo> ErrorList { get; set; }

        /// <summary>
        /// Joins the error entries one per line through their own ToString; ErrorList must not be
        /// null here, as string.Join throws on a null sequence.
        /// </summary>
        public override string ToString() =>
            $"DeviceId - {DeviceId}, errors : {string.Join("\n", ErrorList)}";
    }

    public class OutOfServiceErrorInfo
    {
        public GeneralOutOfServiceReason Reason { get; set; }
        public DateTime Detected { get; set; }
        public DateTime? Resolved { get; set; }
        /// <summary>
        /// Null while Resolved is null, through lifted subtraction, and recomputed on every read;
        /// for example, detected at 10:00 and resolved at 12:30 gives 02:30:00.
        /// </summary>
        public TimeSpan? Duration => Resolved - Detected;
        public bool IsRoundedToWorkHours { get; set; }
        public bool IsAdjustedBasedOnStatistics { get; set; }

        public override string ToString() =>
            $"Reason - {Reason}, Detected - {Detected}, Resolved - {Resolved}, Duration - {Duration}," +
            $"IsRoundedToWorkHours - {IsRoundedToWorkHours}, IsAdjustedBasedOnStatistics - {IsAdjustedBasedOnStatistics}";
    }
}
