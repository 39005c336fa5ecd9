/*
 * Toner replacement prediction outcomes: Success 0, Warning 1, Failure 2.
 */
namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction.Enum
{
    public enum TonerReplacementPredictionResult
    {
        Success=0,
        Warning=1,
        Failure=2
    }
}
