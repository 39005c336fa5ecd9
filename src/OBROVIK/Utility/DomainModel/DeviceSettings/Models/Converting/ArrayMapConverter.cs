/*
 * Keeps MapConverter's table lookups but sends the UI value to Mste unmapped, as its text in a
 * one-item ArrayList, so neither the Mste column nor the On and Off folding applies.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public class ArrayMapConverter : MapConverter
    {
        public ArrayMapConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Ui)
            : base(values, mste)
        {
        }

        public override object UiToMste(object uiValue)
        {
            return new ArrayList { uiValue == null ? null : uiValue.ToString() };
        }
    }
}
