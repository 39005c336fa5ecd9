/*
 * Scales coordinates between UI values and Mste values a million times larger, logging an error
 * and returning null on missing or unparsable input.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using OBROVIK.Utility.Ioc;
using System;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public class LatitudeLongitudeConverter : ConverterInfo
    {
        /// <summary>
        /// The logger is resolved from the IoC container only when first used, so constructing the
        /// converter needs no logger.
        /// </summary>
        private readonly Lazy<ILogger<LatitudeLongitudeConverter>> _lazyLogger =
            IoC.Instance().GetLazy<ILogger<LatitudeLongitudeConverter>>();

        private ILogger<LatitudeLongitudeConverter> _logger => _lazyLogger.Value;

		public override object UiToMste(object uiValue)
        {
            var stringValue = uiValue == null ? null : uiValue.ToString();
            if (String.IsNullOrWhiteSpace(stringValue))
            {
                _logger.LogError("LatitudeLongitudeConverter uiValue is null or empty");
                return null;
            }

            double uiVal;
            if(!Double.TryParse(stringValue, out uiVal))
            {
                _logger.LogError("LatitudeLongitudeConverter cannot parse uiValue {0}", stringValue);
                return null;
            }

            // Example: "47.123456" becomes "47123456". Parsing and ToString follow the current
            // culture, and floating-point rounding can leave extra digits.
            var mste = uiVal * Math.Pow(10, 6);
            return mste.ToString();
        }

		public override string MsteToUi(object msteValue, byte spType)
        {
            if (msteValue == null)
            {
                _logger.LogError("LatitudeLongitudeConverter.MsteToUi uiValue is null or empty");
                return null;
            }

            double mste;
            if (!Double.TryParse(msteValue.ToString(), out mste))
            {
                _logger.LogError("LatitudeLongitudeConverter.MsteToUi cannot parse uiValue {0}", msteValue);
                return null;
            }

            // Inverse scale: 47123456 gives 47.123456. An empty string isn't caught early here; it
            // fails TryParse and logs the parse message.
            var uiVal = mste / Math.Pow(10, 6);
            return uiVal.ToString();
        }

	}
}
