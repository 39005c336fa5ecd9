using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.Common.Globalization
{
    /// <summary>
    /// Region helpers: which two-letter ISO region codes lie in the European Economic Area or the
    /// United Kingdom, where the GDPR consent is asked for.
    /// </summary>
    public static class Extensions
    {
        private static readonly HashSet<string> _europeanRegions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR", "HU", "IE", "IT", "LV", "LT",
            "LU", "MT", "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE", "IS", "LI", "NO", "GB"
        };

        public static bool IsEuropeanRegion(string isoTwoLetterRegionName)
        {
            return !string.IsNullOrEmpty(isoTwoLetterRegionName) && _europeanRegions.Contains(isoTwoLetterRegionName);
        }
    }
}
