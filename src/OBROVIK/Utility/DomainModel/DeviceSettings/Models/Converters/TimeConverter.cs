/*
 * Drops the seconds from times read from the API and adds zero seconds to times written back,
 * passing any other text through unchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters
{
    public class TimeConverter : ConverterInfo
    {
        private static readonly Regex _timeHmsRegex = new Regex(@"\d{1,2}:\d{1,2}:\d{1,2}", RegexOptions.Compiled);
        private static readonly Regex _timeHmRegex = new Regex(@"\d{1,2}:\d{1,2}", RegexOptions.Compiled);

        public override string ApiToUi(string apiValue, byte spType)
        {
            // IsMatch isn't anchored, so any text containing an h:m:s pattern qualifies;
            // "08:30:15" becomes "08:30" by keeping the first two colon-separated parts.
            if (!string.IsNullOrWhiteSpace(apiValue)
                && _timeHmsRegex.IsMatch(apiValue))
            {
                var parts = apiValue.Split(':');
                return string.Format("{0}:{1}", parts[0], parts[1]);
            }
            else
            {
                return apiValue;
            }
        }

        /// <summary>
        /// Example: "8:30" becomes "8:30:00"; the h:m pattern is unanchored, so any text containing
        /// it gets the suffix.
        /// </summary>
        public override string UiToApi(string uiValue)
        {
            if (!string.IsNullOrWhiteSpace(uiValue)
                && _timeHmRegex.IsMatch(uiValue))
            {
                return uiValue + ":00";
            }
            else
            {
                return uiValue;
            }
        }
    }
}
