using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class ProxyAccountComparison : List<ProxyAccount>
    {
        /// <summary>
        /// Order-insensitive: counts must match and each item of secondCollection must occur in
        /// firstCollection.
        /// </summary>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            if (firstCollection.Count != secondCollection.Count)
                return false;

            foreach (var item in secondCollection)
                if (!firstCollection.Contains(item))
                    return false;

            return true;
        }
    }
}
