/*
 * Builds request URLs by joining a base address and a route, then filling brace-delimited
 * placeholders with one shared value or with named values from a dictionary. Both substitution
 * overloads join through FormatRout first.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.Communication.Helpers
{
    internal static class RoutHelpers
    {
        internal static String FormatRout(String baseAddress, String route)
        {
            // Base address must be non-empty, because its last character is read so the slash
            // isn't doubled.
            if (baseAddress[baseAddress.Length - 1] == '/')
            {
                return String.Format("{0}{1}", baseAddress, route);
            }
            else
            {
                return String.Format("{0}/{1}", baseAddress, route);
            }
        }

        internal static String FormatRoute(String baseAddress, String route, Object urlParam)
        {
            String routAddress = FormatRout(baseAddress, route);

            var regex = new Regex(@"\{(.*?)\}");

            // Every placeholder gets the same value, so "a/{x}/b/{y}" with 5 becomes "a/5/b/5".
            routAddress = regex.Replace(routAddress, urlParam.ToString());

            return routAddress;
        }

        internal static String FormatRoute(String baseAddress, String route, Dictionary<String, Object> urlParams)
        {
            String routAddress = FormatRout(baseAddress, route);

            foreach (KeyValuePair<String, Object> par in urlParams)
            {
                // Key "id" yields the pattern \{(id)\}, which matches "{id}"; placeholders with no
                // matching key stay in the result.
                var regex = new Regex(String.Format(@"\{{({0})\}}", par.Key));

                routAddress = regex.Replace(routAddress, par.Value.ToString());
            }
            return routAddress;
        }
    }
}
