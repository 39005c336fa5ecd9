/*
 * Builds the debug variant of the sample toner prediction for documentation. It carries the same
 * random forecast and fixed history and summary data as the plain output example, plus the last
 * replacement date and empty lists of rejected and removed readings. Each call yields new forecast
 * values, because they come from a shared random source and the current time.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TonerReplacementPrediction;

namespace OBROVIK.Utility.Common.DocumentationExamples.TonerReplacementPrediction
{
    public class PredictionOutputWithDebugInfoExample : IProvideExamples
    {
        /// <summary>
        /// A static generator shared by every instance, so repeated calls keep drawing from one
        /// sequence.
        /// </summary>
        private static Random _random = new Random();

        public object GetExamples()
        {
            // Next's upper bound is exclusive. DateOfEmpty falls 25 to 34 days ahead and DateOfLow
            // 5 to 23 days ahead, so low always comes first. PagesToEmpty is 500 to 799. The
            // interval runs from -10 to -1 up to 0 to 9.
            var output = new PredictionOutputWithDebugInfo
            {
                Result = "Success",
                Message = "",
                DateOfEmpty = DateTime.Now.AddDays(_random.Next(25, 35)),
                DateOfLow = DateTime.Now.AddDays(_random.Next(5, 24)),
                PagesToEmpty = _random.Next(500, 800),
                ConfidenceInterval = new ConfidenceInterval
                {
                    Low = _random.Next(-10, 0),
                    High = _random.Next(0, 10)
                },
                LastTonerReplacementDate = DateTime.Now.AddDays(-21).Date,

                TonerReplacementHistory = new List<TonerReplacementMetrics>
                {
                    new TonerReplacementMetrics
                    {
                        // The counter stays at 1000 while the level goes from 5 to 100, so the
                        // sample refill has no printing between the two readings.
                        MetricsBeforeReplacement = new BaseMetrics
                        {
                            Timestamp = new DateTime(2015, 12, 31),
                            TonerLevel = 5,
                            DeviceCounter = 1000U
                        },
                        MetricsAtReplacement = new BaseMetrics
                        {
                            Timestamp = new DateTime(2016, 01, 01),
                            TonerLevel = 100,
                            DeviceCounter = 1000U
                        },
                    }
                },
                StatsOfLevelBeforeReplacements = new Statistics(),
                StatsOfDaysBetweenReplacements = new Statistics(),
                StatsOfPagesBetweenReplacements = new Statistics(),
                InputSummary = new InputSummary
                {
                    InitialMetrics = new BaseMetrics
                    {
                        Timestamp = new DateTime(2015, 12, 31),
                        TonerLevel = 5,
                        DeviceCounter = 1000U
                    },
                    LastMetrics = new BaseMetrics
                    {

                        Timestamp = new DateTime(2015, 12, 31),
                        TonerLevel = 5,
                        DeviceCounter = 1000U
                    },
                    NoiseRatio = 0.11M,
                    DataPointDensity = 0.78M,
                    MissingDataPointSummary = new List<MissingInputSummary>
                    {
                        new MissingInputSummary
                        {
                            // Gap lengths paired with how often they occurred: 22 days once, 7
                            // days four times, 1 day fourteen times, 64 missing days in total.
                            ConsecutiveDaysMissing = 22U,
                            OccurrenceCount        = 1U
                        },
                        new MissingInputSummary
                        {
                            ConsecutiveDaysMissing = 7U,
                            OccurrenceCount        = 4U
                        },
                        new MissingInputSummary
                        {
                            ConsecutiveDaysMissing = 1U,
                            OccurrenceCount        = 14U
                        }
                    }
                },
                InvalidTonerEntries = new List<Tuple<DateTime, UInt16>>(),
                InvalidCounterEntries = new List<Tuple<DateTime, UInt32>>(),
                DuplicateTonerEntries = new List<Tuple<DateTime, UInt16>>(),
                DuplicateCounterEntries = new List<Tuple<DateTime, UInt32>>(),
                RemovedTonerEntries = new List<Tuple<DateTime, ushort, string>>(),
            };

            return output;
        }
    }
}
