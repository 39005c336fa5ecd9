/*
 * Decides whether two lists hold the same items in any order. Two nulls are equal, and a single
 * null or differing counts are not. Otherwise every item of the first list must Equals some item
 * of the second.
 */
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class POP3FunctionalityComparison : List<POP3User>
    {
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            if (firstCollection == null && secondCollection == null)
                return true;

            if (firstCollection == null || secondCollection == null)
                return false;

            var result = true;

            if (firstCollection.Count != secondCollection.Count)
                return false;

            // Duplicates are not counted. For example, [a, a] against [a, b] passes, because both
            // a items find the same a in the second list.
            for (var i = 0; i < firstCollection.Count; i++)
            {
                var contains = false;

                for (var j = 0; j < secondCollection.Count; j++)
                {
                    if (firstCollection[i].Equals(secondCollection[j]))
                    {
                        contains = true;
                        break;
                    }
                }

                if (!contains)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
    }
}
