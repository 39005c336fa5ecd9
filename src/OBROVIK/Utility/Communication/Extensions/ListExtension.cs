/*
 * Joins the string forms of a non-generic list's elements with hyphens between neighbours, so [1,
 * 2, 3] yields "1-2-3".
 */
using System.Collections;

namespace OBROVIK.Utility.Communication.Extensions
{
    public static class ListExtension
    {
        public static string Stringify(this IList values)
        {
            string s = "";
            for (int i = 0; i < values.Count; i++)
            {
                var v = values[i].ToString();
                // Only non-last elements get a trailing hyphen; an empty list returns "".
                if (i + 1 < values.Count)
                {
                    s = s + v + "-";
                }
                else
                {
                    s += v;
                }
            }

            return s;
        }
    }
}
