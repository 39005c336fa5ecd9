/*
 * Plain Exception subclass whose only constructor passes a message to the base class.
 */
using System;

namespace OBROVIK.Analytics.TonerPrediction.Toner
{
    public class TonerPredictionOutOfRangeException : Exception
    {
        public TonerPredictionOutOfRangeException(string message) : base(message)
        {
        }
    }
}
