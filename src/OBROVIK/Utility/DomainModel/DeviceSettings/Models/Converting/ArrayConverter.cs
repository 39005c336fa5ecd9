/*
 * Wraps the UI value's text in a one-item ArrayList for Mste; a null input still yields a list
 * holding one null.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using System.Collections;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public class ArrayConverter : ConverterInfo
    {
        public override object UiToMste(object uiValue)
        {
            return new ArrayList { uiValue == null ? null : uiValue.ToString() };
        }
    }
}
