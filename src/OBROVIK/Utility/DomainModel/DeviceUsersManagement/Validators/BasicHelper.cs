/*
 * Null-tolerant helpers for sequences and inclusive integer ranges, used by the validators.
 */
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Validators
{
    public static class BasicHelper
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            return (enumerable == null || !enumerable.Any());
        }

        /// <summary>
        /// Returns 0 for a null sequence as well as an empty one, so it never throws on a missing
        /// list.
        /// </summary>
        public static int Count<T>(IEnumerable<T> enumerable)
        {
            int count = 0;
            if (!BasicHelper.IsNullOrEmpty(enumerable))
            {
                count = enumerable.Count();
            }
            return count;
        }

        /// <summary>
        /// Both bounds are inclusive: InRange(65535, 1, 65535) is true, InRange(0, 1, 65535) is
        /// false.
        /// </summary>
        public static bool InRange(int value, int minimum, int maximum)
        {
            return (minimum <= value) && (value <= maximum);
        }

        /// <summary>
        /// A null sequence yields an empty string; { 1, 2, 3 } yields "1,2,3".
        /// </summary>
        public static string GetString<T>(this IEnumerable<T> enumerable)
        {
            return string.Join(",", enumerable ?? new T[] { });
        }
    }
}
