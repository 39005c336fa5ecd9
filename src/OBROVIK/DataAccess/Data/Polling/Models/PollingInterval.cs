using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Polling.Enum;

namespace OBROVIK.DataAccess.Data.Polling.Models
{
    /// <summary>
    /// This describes one scheduled polling job: which devices are polled, when, and how often.
    /// </summary>
    public class PollingInterval
    {
        /// <summary>
        /// Category of task that the scheduled polling is collecting
        /// <value> 
        /// Counter
        /// Consumables
        /// Alerts
        /// </value>
        /// </summary>
        public PollingCategory Category { get; set; }

        /// <summary>
        /// Time the scheduled job will be polled
        /// </summary>
        public DateTime ScheduleTime { get; set; }

        /// <summary>
        /// Polling intervals
        /// </summary>
        public int IntervalTime { get; set; }

        /// <summary>
        /// Device ID
        /// </summary>
        public IEnumerable<string> DeviceIds { get; set; }

        /// <summary>
        /// Priority of the PollingJSON
        /// </summary>
        public PollingPriority Priority { get; set; }
    }
}
