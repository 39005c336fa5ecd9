/*
 * Builds a sample successful toner prediction result for documentation, with random forecast
 * values and fixed history, statistics and input summary data. The forecast fields change on each
 * call because they come from a shared random source and the current time. The three statistics
 * objects are left at their defaults.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TonerReplacementPrediction;

namespace OBROVIK.Utility.Common.DocumentationExamples.TonerReplacementPrediction
{
    public sealed class PredictionOutputExample : IProvideExamples
    {
        /// <summary>
        /// The generator is static, so every instance and call draws from the same sequence instead
        /// of reseeding each time.
        /// </summary>
        private static Random _random = new Random();
        public object GetExamples()
        {
            // Random.Next excludes its upper bound. DateOfEmpty is therefore 25 to 34 days ahead
            // and DateOfLow 5 to 23 days ahead, so the low date always comes before the empty
            // date. PagesToEmpty is 500 to 799. The confidence interval Low is -10 to -1 and High
            // is 0 to 9, so Low stays below High.
            return new PredictionOutput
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
                TonerReplacementHistory = new List<TonerReplacementMetrics>
                {
                    new TonerReplacementMetrics
                    {
                        // The one sample replacement keeps the counter at 1000 on both sides and
                        // moves the level from 5 to 100 across one day. The example shows a refill
                        // with no pages printed between the two readings.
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
                            // The sample missing-data summary lists gap lengths with their counts.
                            // It shows one 22-day gap, four 7-day gaps and fourteen single missing
                            // days, which is 22 + 28 + 14 = 64 missing days in all.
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
                }
            };
        }
    }
}
