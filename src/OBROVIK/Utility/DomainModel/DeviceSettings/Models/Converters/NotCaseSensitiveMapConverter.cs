/*
 * MapConverter variant whose MsteToUi skips the Permit, Job owner only and Yes check and always
 * matches against the column Mste chooses, comparing upper-cased invariant text so that case never
 * matters. Bool text still maps to On or Off first, and the API and UI conversions are inherited
 * unchanged.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters
{
    public class NotCaseSensitiveMapConverter : MapConverter
    {
        private readonly bool _dependsOnSpType;

        public NotCaseSensitiveMapConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Ui)
            : base(values, mste)
        {
        }

        public override string MsteToUi(object msteValue, byte spType)
        {
            if (msteValue == null)
            {
                return null;
            }

            bool bValue;
            if (bool.TryParse(msteValue.ToString(), out bValue))
            {
                return bValue ? "On" : "Off";
            }

            // Example: with Mste set to Api, "each page" and an ApiValue of "Each Page" both
            // become "EACH PAGE" and match. Any Mste other than Api or Ui reads MsteValue, and a
            // null column never matches.
            var stringMsteValue = msteValue.ToString().ToUpperInvariant();
            var mapValue = this.Values.FirstOrDefault(val =>
            {
                // The table value is upper-cased as well, so entries match in any casing.
                return stringMsteValue == (this.Mste == MsteValueType.Api ? val.ApiValue : (this.Mste == MsteValueType.Ui ? val.UIValue : val.MsteValue))?.ToString()?.ToUpperInvariant();
            });

            return mapValue == null ? null : mapValue.GetUIValue(spType);
        }
    }
}
