namespace OBROVIK.AccessDevice.DeviceController.Types
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// TrapRecipient collection comparison.
    /// </summary>
    public sealed class TrapRecipientComparison : List<TrapRecipient>
    {
        /// <summary>
        /// Compares two collections of TrapRecipient.
        /// </summary>
        /// <param name="firstCollection">The first collection.</param>
        /// <param name="secondCollection">The second collection.</param>
        /// <returns>True in case both collections are equal.</returns>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            // Two null lists are equal. If exactly one is null, they are not.
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }

            if (firstCollection == null || secondCollection == null)
            {
                return false;
            }

            bool isEqual = true;

            if (firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            for (int i = 0; i < firstCollection.Count; i++)
            {
                // The comparison is positional, so the same recipients in a different order
                // compare unequal. Each pair uses TrapRecipient.Equals with its blank-field
                // wildcards. A null item in the first list throws.
                if (!firstCollection[i].Equals(secondCollection[i]))
                {
                    isEqual = false;
                    break;
                }
            }

            return isEqual;
        }
    }
}
