/*
 * Toner colors with explicit values: Black 0, Cyan 1, Yellow 2, Magenta 3.
 */
namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction.Enum
{
    public enum TonerColor
    {
        Black = 0,
        Cyan =1,
        Yellow =2,
        Magenta =3
    }
}
