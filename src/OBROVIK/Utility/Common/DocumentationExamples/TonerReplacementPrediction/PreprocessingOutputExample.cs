/*
 * Returns a documentation example of preprocessing output whose invalid-entry list and
 * preprocessed history are both empty.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TonerReplacementPrediction;

namespace OBROVIK.Utility.Common.DocumentationExamples.TonerReplacementPrediction
{
    public class PreprocessingOutputExample : IProvideExamples
    {
        public object GetExamples()
        {
            // Both lists are set to empty instances, not left null.
            var output = new PreprocessingOutput
            {
                InvalidTonerEntries = new List<InvalidMetric>(),
                PreprocessedMetricsHistory = new List<BaseMetrics>(),
            };

            return output;
        }
    }
}
