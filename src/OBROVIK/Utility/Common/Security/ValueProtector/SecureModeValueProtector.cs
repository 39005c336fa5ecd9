/*
 * Hashes sensitive data with LogProtector.Hash, either the whole value, chosen substrings, or one
 * URL segment.
 */
using System;
using System.Text;

namespace OBROVIK.Utility.Common.Security.ValueProtector
{
    internal class SecureModeValueProtector : IValueProtector
    {
        public string GetProtectedValue(string value) => LogProtector.Hash(value);

        public string GetProtectedValue(string value, params string[] sensitiveValues)
        {
            StringBuilder sb = new (value);

            foreach (string sensitiveValue in sensitiveValues)
            {
                // Presence is tested on the original value, and each match is replaced everywhere
                // in the builder by its hash; an empty array leaves the value unchanged.
                if (value.Contains(sensitiveValue))
                {
                    sb.Replace(sensitiveValue, LogProtector.Hash(sensitiveValue));
                }
            }

            return sb.ToString();
        }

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

            // Same segment rule as normal mode: for "/users/42/" every "42" becomes its hash.
            return queryParams.Length == 1 
                ? LogProtector.Hash(queryParams[0])
                : value.Replace(queryParams[1], LogProtector.Hash(queryParams[1]));
        }
    }
}
