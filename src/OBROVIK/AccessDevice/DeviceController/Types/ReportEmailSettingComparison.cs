/*
 * Compares two lists in order. Two nulls are equal, and a single null or a count mismatch is not.
 * Otherwise, the items at each index must be equal under the items' Equals.
 */
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class ReportEmailSettingComparison : List<ReportEmailSetting>
    {
        public static bool Compare(IList list1, IList list2)
        {
            if (list1 == null && list2 == null)
                return true;

            if (list1 == null || list2 == null)
                return false;

            var result = true;

            if (list1.Count != list2.Count)
                return false;

            // For example, [a, b] against [b, a] fails unless a and b are equal to each other.
            for (var i = 0; i < list1.Count; i++)
            {
                if (!list1[i].Equals(list2[i]))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
    }
}
