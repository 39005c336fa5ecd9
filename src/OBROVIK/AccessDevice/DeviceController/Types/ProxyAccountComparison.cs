using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class ProxyAccountComparison : List<ProxyAccount>
    {
        /// <summary>
        /// Only tests whether the first item of secondCollection occurs in firstCollection.
        /// </summary>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            if (!firstCollection.Contains(secondCollection[0]))
                return false;

            return true;
        }
    }
}
