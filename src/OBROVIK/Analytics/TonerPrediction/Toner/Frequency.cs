/*
 * Lists three time periods stored in a byte, numbered implicitly Weekly 0, Monthly 1, Yearly 2.
 */
namespace OBROVIK.Analytics.TonerPrediction.Toner
{
    public enum Frequency : byte
    {
        Weekly,
        Monthly,
        Yearly,
    }
}
