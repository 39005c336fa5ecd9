/*
 * Defines one contract that turns timestamped toner levels and page counter readings into a date
 * paired with two integers.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.Analytics.TonerPrediction.Abstract
{
    public interface IPredictTonerReplacement
    {
        Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory);
    }
}
