/*
 * Exception used when there are too few usable toner level changes to fit a regression.
 */
using System;

namespace OBROVIK.Analytics.TonerPrediction.Toner
{
    public class NotEnoughTonerHistoryException : Exception
    {
        public NotEnoughTonerHistoryException(string message) : base(message)
        {
        }
    }
}
