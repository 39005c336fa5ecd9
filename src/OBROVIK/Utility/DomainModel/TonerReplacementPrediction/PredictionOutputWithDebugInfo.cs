/*
 * Extends PredictionOutput with debugging detail: lists of invalid, duplicate and removed
 * toner-level and counter entries, a visualization string, and statistics of daily toner and
 * counter change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    public class PredictionOutputWithDebugInfo : PredictionOutput
    {
        /// <summary>
        /// Toner entries pair a timestamp with a ushort level and counter entries pair it with a
        /// uint counter, the same types BaseMetrics uses. The removed lists add a third string item
        /// to each entry.
        /// </summary>
        [DataMember(Name = "invalidTonerEntries")]
        public List<Tuple<DateTime, ushort>> InvalidTonerEntries { get; set; }

        [DataMember(Name = "invalidCounterEntries")]
        public List<Tuple<DateTime, uint>> InvalidCounterEntries { get; set; }

        [DataMember(Name = "duplicateTonerEntries")]
        public List<Tuple<DateTime, ushort>> DuplicateTonerEntries { get; set; }

        [DataMember(Name = "duplicateCounterEntries")]
        public List<Tuple<DateTime, uint>> DuplicateCounterEntries { get; set; }

        [DataMember(Name = "removedTonerEntries")]
        public List<Tuple<DateTime, ushort, string>> RemovedTonerEntries { get; set; }

        [DataMember(Name = "removedCounterEntries")]
        public List<Tuple<DateTime, uint, string>> RemovedCounterEntries { get; set; }

        [DataMember(Name = "visualization")]
        public string Visualization { get; set; }

        [DataMember(Name = "statsOfDailyTonerLevelChange")]
        public Statistics StatsOfDailyTonerLevelChange { get; set; }

        [DataMember(Name = "statsOfDailyCounterChange")]
        public Statistics StatsOfDailyCounterChange { get; set; }
    }
}
