/*
 * Query time window with an optional list of table-field conditions. The list starts null and is
 * created by the first AddTableFieldDateTime call, which the three-argument constructor makes
 * after its chained call sets the window.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    public class ReportQuerySettings
    {
        public ReportQuerySettings(ReportQueryConditionSettings settings, DateTime? startTime, DateTime? endTime)
            : this(startTime, endTime)
        {
            AddTableFieldDateTime(settings);
        }

        public ReportQuerySettings(DateTime? startTime, DateTime? endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public void AddTableFieldDateTime(ReportQueryConditionSettings settings)
        {
            // Lazy creation means the two-argument constructor with no later adds leaves
            // QueryConditionSettings null, not empty. Readers must handle null.
            if (QueryConditionSettings == null)
            {
                QueryConditionSettings = new List<ReportQueryConditionSettings>();
            }
            // Appends as given: duplicates and null entries are kept, and nothing checks them.
            QueryConditionSettings.Add(settings);
        }
        public List<ReportQueryConditionSettings> QueryConditionSettings { get; private set; }
        /// <summary>
        /// The bounds are stored as passed, and neither is checked against the other.
        /// </summary>
        public DateTime? StartTime { get; private set; }
        public DateTime? EndTime { get; private set; }
    }
}
