/*
 * Exception thrown when too few cartridge replacements are found to run a backtest.
 */
using System;

namespace OBROVIK.Analytics.TonerPrediction.Toner
{
    public class NotEnoughTonerReplacementException : Exception
    {
        public NotEnoughTonerReplacementException(string message) : base(message)
        {
        }
    }
}
