namespace OBROVIK.AccessDevice.DeviceController.Types
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// IPSecRule collection comparison.
    /// </summary>
    public sealed class IPSecRuleComparison : List<IPSecRule>
    {
        /// <summary>
        /// Compares two collections of IPSecRule position by position, with the tolerant
        /// IPSecRule.Equals.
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
                if (!Equals(firstCollection[i], secondCollection[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
