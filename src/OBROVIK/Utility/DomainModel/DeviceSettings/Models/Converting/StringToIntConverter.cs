/*
 * Sends UI values to Mste as an int through int.Parse, which throws when the text is null or not
 * an integer.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public class StringToIntConverter : ConverterInfo
    {
        public override object UiToMste(object uiValue)
        {
            return int.Parse(uiValue == null ? null : uiValue.ToString());
        }
    }
}
