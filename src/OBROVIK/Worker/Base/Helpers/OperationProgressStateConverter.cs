/*
 * Maps a percentage to one of six progress steps, each covering a band of twenty points and
 * rounding down to the start of its band.
 */
namespace OBROVIK.Worker.Base.Helpers
{
    public static class OperationProgressStateConverter
    {
        public static OBROVIK.Worker.Base.Models.OperationProgressState DoubleToOperationProgressState(double percentage)
        {
            OBROVIK.Worker.Base.Models.OperationProgressState progress =
                OBROVIK.Worker.Base.Models.OperationProgressState.Zero;

            // Each band includes its lower bound and excludes its upper one, so 39.9 gives Twenty
            // and 40 gives Fourty; negative values also take this first branch.
            if (percentage < 20)
            {
                progress = OBROVIK.Worker.Base.Models.OperationProgressState.Zero;
            }
            else if (percentage < 40)
            {
                progress = OBROVIK.Worker.Base.Models.OperationProgressState.Twenty;
            }
            else if (percentage < 60)
            {
                progress = OBROVIK.Worker.Base.Models.OperationProgressState.Fourty;
            }
            else if (percentage < 80)
            {
                progress = OBROVIK.Worker.Base.Models.OperationProgressState.Sixty;
            }
            else if (percentage < 100)
            {
                progress = OBROVIK.Worker.Base.Models.OperationProgressState.Eighty;
            }
            else if (percentage.Equals(100))
            {
                // Only a value of exactly 100 reaches this step, because every value below 100 is
                // caught by an earlier branch.
                progress = OBROVIK.Worker.Base.Models.OperationProgressState.Hundred;
            }
            return progress;
        }
    }
}
