/*
 * Protects values with LogProtector.Protect rather than hashing; the sensitive-value list is
 * ignored and the whole value is protected.
 */
using System;

namespace OBROVIK.Utility.Common.Security.ValueProtector
{
    internal class NormalModeValueProtector : IValueProtector
    {
        public string GetProtectedValue(string value) => LogProtector.Protect(value);

        public string GetProtectedValue(string value, params string[] sensitiveValues) => GetProtectedValue(value);

        public string GetProtectedUrl(string value)
        {
            if (value == null)
            {
                return null;
            }

            var queryParams = value.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (queryParams.Length == 0)
            {
                return value;
            }

            // For "/api/abc/x" the second segment "abc" is protected wherever it occurs; a single
            // segment such as "/abc/" returns only its protected form, without the slashes.
            return queryParams.Length == 1 
                ? LogProtector.Protect(queryParams[0])
                : value.Replace(queryParams[1], LogProtector.Protect(queryParams[1]));
        }
    }
}
