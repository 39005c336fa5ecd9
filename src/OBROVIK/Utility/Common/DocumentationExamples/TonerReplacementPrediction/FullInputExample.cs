/*
 * Returns a default FullInput as the documentation example.
 */
using OBROVIK.Utility.DomainModel.TonerReplacementPrediction;

namespace OBROVIK.Utility.Common.DocumentationExamples.TonerReplacementPrediction
{
    public class FullInputExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new FullInput();
        }
    }
}
