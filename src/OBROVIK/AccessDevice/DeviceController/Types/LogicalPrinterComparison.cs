namespace OBROVIK.AccessDevice.DeviceController.Types
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// LogicalPrinter collection comparison.
    /// </summary>
    public sealed class LogicalPrinterComparison : List<LogicalPrinter>
    {
        /// <summary>
        /// Compares the device's logical printers (first) with the set ones (second) position by
        /// position. A setting left out (null) on the set side matches whatever the device reports.
        /// </summary>
        /// <param name="firstCollection">The first collection.</param>
        /// <param name="secondCollection">The second collection.</param>
        /// <returns>True in case both collections are equal.</returns>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }

            if (firstCollection == null || secondCollection == null || firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            for (int i = 0; i < firstCollection.Count; i++)
            {
                LogicalPrinter device = firstCollection[i] as LogicalPrinter;
                LogicalPrinter set = secondCollection[i] as LogicalPrinter;

                if (device == null || set == null)
                {
                    if (device != set)
                    {
                        return false;
                    }

                    continue;
                }

                if (!Matches(device.BidirectionalPrinting, set.BidirectionalPrinting)
                    || !Matches(device.Port, set.Port)
                    || !Matches(device.StartJobString, set.StartJobString)
                    || !Matches(device.EndJobString, set.EndJobString))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool Matches(string deviceValue, string setValue)
        {
            return setValue == null || setValue == deviceValue;
        }
    }
}
